/*
 * A view model that holds the current question. The generate command replaces it with a fresh
 * random question, and the answer command marks the chosen answer as correct or incorrect.
 */
namespace Flashcard.ViewModels
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Flashcard.Models;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;

    public class MainViewModel : ViewModelBase
    {
        public ICommand GenerateCommand { get; set; }
        public ICommand AnswerCommand { get; set; }

        private Question _question = new Question();
        public MainViewModel()
        {
            GenerateCommand = new RelayCommand(() => this.Question = new Question());
            AnswerCommand = new RelayCommand<Answer>(OnAnswer);
        }

        public Question Question
        {
            get { return _question; }
            set
            {
                // The change is announced only when a different instance is set, so setting the
                // same question again does not refresh the view.
                if (_question != value)
                {
                    _question = value;
                    RaisePropertyChanged("Question");
                }
            }
        }

        private void OnAnswer(Answer a)
        {
            a.Status = a.IsCorrect ? AnswerStatus.Correct : AnswerStatus.Incorrect;
        }
    }
}
