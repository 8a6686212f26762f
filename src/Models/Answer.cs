/*
 * Holds one answer choice: its text, whether it is correct, a random sort key and a display
 * status. Initialize resets an answer to incorrect and draws the sort key from the shared
 * Question.Random. Only Status changes raise PropertyChanged; Text, IsCorrect and SortIndex change
 * silently.
 */
using System;
using System.ComponentModel;

namespace Flashcard.Models
{
    public class Answer : INotifyPropertyChanged
    {
        private AnswerStatus _status = default(AnswerStatus);
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(String propertyName)
        {
            // Copying the handler first keeps it from becoming null between the check and the call
            // if the last subscriber detaches.
            PropertyChangedEventHandler eventHandler = PropertyChanged;
            if (eventHandler != null)
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool IsCorrect { get; set; }
        public int SortIndex { get; set; }
        public string Text { get; set; }

        public void Initialize(string text)
        {
            Text = text;
            IsCorrect = false;
            SortIndex = Question.Random.Next(1000);
        }

        public AnswerStatus Status
        {
            get { return this._status; }
            set
            {
                // Assigning the current status again raises no event.
                if (this._status != value)
                {
                    this._status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }
    }

    public enum AnswerStatus
    {
        Normal,
        Correct,
        Incorrect
    }
}
