/*
 * Tests check that MainViewModel starts with an addition question, that AnswerCommand marks each
 * answer's Status once, that GenerateCommand swaps in a fresh question, and that a Question
 * survives DataContractSerializer. Record subscribes to PropertyChanged and returns a list that
 * keeps filling as events fire, so tests call it just before the action they measure.
 * AssertWellFormed parses the question text and checks its four answers against the computed sum.
 */
namespace Flashcard.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using Flashcard.Models;
    using Flashcard.ViewModels;
    using Xunit;

    public class MainViewModelTests
    {
        private static List<string> Record(INotifyPropertyChanged source)
        {
            var names = new List<string>();
            source.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            return names;
        }

        private static void AssertWellFormed(Question question)
        {
            // The separator includes the spaces, so text "3 + 4" splits into "3" and "4", giving
            // sum 7, and the one answer with IsCorrect must read "7"; int.Parse throws on any
            // other shape.
            string[] terms = question.Text.Split(new[] { " + " }, StringSplitOptions.None);
            Assert.Equal(2, terms.Length);
            int sum = int.Parse(terms[0]) + int.Parse(terms[1]);
            Assert.Equal(4, question.Answers.Count);
            // Four distinct texts also rule out a wrong answer equal to the sum, since the correct
            // answer is among them.
            Assert.Equal(4, question.Answers.Select(a => a.Text).Distinct().Count());
            Assert.Equal(sum.ToString(), question.Answers.Single(a => a.IsCorrect).Text);
        }

        [Fact]
        public void FreshViewModelHoldsAQuestionWithOneCorrectSum()
        {
            var viewModel = new MainViewModel();

            AssertWellFormed(viewModel.Question);
            Assert.All(viewModel.Question.Answers, a => Assert.Equal(AnswerStatus.Normal, a.Status));
        }

        [Fact]
        public void AnswerCommandMarksCorrectAndIncorrectOnce()
        {
            var viewModel = new MainViewModel();
            Answer correct = viewModel.Question.Answers.Single(a => a.IsCorrect);
            Answer wrong = viewModel.Question.Answers.First(a => !a.IsCorrect);
            var correctChanges = Record(correct);
            var wrongChanges = Record(wrong);

            viewModel.AnswerCommand.Execute(correct);
            viewModel.AnswerCommand.Execute(wrong);
            // Answering the correct one again must not raise a second Status change; each answer's
            // list is expected to hold exactly one entry.
            viewModel.AnswerCommand.Execute(correct);

            Assert.Equal(AnswerStatus.Correct, correct.Status);
            Assert.Equal(AnswerStatus.Incorrect, wrong.Status);
            Assert.Equal(new[] { "Status" }, correctChanges);
            Assert.Equal(new[] { "Status" }, wrongChanges);
        }

        [Fact]
        public void GenerateCommandAsksANewQuestion()
        {
            var viewModel = new MainViewModel();
            Question old = viewModel.Question;
            // Marking an answer first shows that the new question's answers start at Normal rather
            // than carrying over the old status; recording starts afterwards so only the Generate
            // change is counted.
            viewModel.AnswerCommand.Execute(old.Answers[0]);
            var changes = Record(viewModel);

            viewModel.GenerateCommand.Execute(null);

            Assert.NotSame(old, viewModel.Question);
            Assert.Equal(new[] { "Question" }, changes);
            AssertWellFormed(viewModel.Question);
            Assert.All(viewModel.Question.Answers, a => Assert.Equal(AnswerStatus.Normal, a.Status));
        }

        [Fact]
        public void QuestionSurvivesClosingThroughTheSettingsSerializer()
        {
            var viewModel = new MainViewModel();
            var saved = new Question();
            Answer marked = saved.Answers.First(a => !a.IsCorrect);
            marked.Status = AnswerStatus.Incorrect;

            // IsolatedStorageSettings stores its values with the DataContractSerializer.
            var serializer = new DataContractSerializer(typeof(Question));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, saved);
            // Without rewinding, ReadObject would start at the end of the written data.
            stream.Position = 0;
            var restored = (Question)serializer.ReadObject(stream);

            Assert.Equal(saved.Text, restored.Text);
            Assert.Equal(saved.Answers.Select(a => a.Text), restored.Answers.Select(a => a.Text));
            Assert.Equal(saved.Answers.Select(a => a.IsCorrect), restored.Answers.Select(a => a.IsCorrect));
            Assert.Equal(saved.Answers.Select(a => a.Status), restored.Answers.Select(a => a.Status));

            var changes = Record(viewModel);
            // Assigning a question is expected to raise exactly one "Question" change.
            viewModel.Question = restored;
            Assert.Same(restored, viewModel.Question);
            Assert.Equal(new[] { "Question" }, changes);
        }

        [Fact]
        public void DistractorsNeverRepeatNorEqualTheSum()
        {
            // Each of the 2000 new questions must pass AssertWellFormed, and one bad question
            // fails the test.
            for (int i = 0; i < 2000; i++)
            {
                AssertWellFormed(new Question());
            }
        }
    }
}
