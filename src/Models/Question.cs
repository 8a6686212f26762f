/*
 * Builds a one-digit addition quiz item: the text shows two operands from 1 to 9, the first answer
 * holds the sum and is marked correct, and three more answers hold distinct nearby values.
 */
namespace Flashcard.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Question
    {
        public static Random Random = new Random();
        public List<Answer> Answers { get; set; }
        public string Text { get; set; }

        public Question()
        {
            this.Answers = new List<Answer>();

            for (int j = 0; j < 4; j++)
            {
                Answers.Add(new Answer());
            }

            int value1 = Random.Next(9) + 1;
            int value2 = Random.Next(9) + 1;
            int sum = value1 + value2;
            
            Text = string.Format("{0} + {1}", value1, value2);
            Answers[0].Initialize(sum.ToString());
            Answers[0].IsCorrect = true;
            for (var i = 1; i < Answers.Count; i++)
            {
                int otherResult;
                do
                {
                    // Candidates run from abs(sum-5) to abs(sum-1), so a sum of 9 gives 4 to 8.
                    // The loop redraws until the text differs from every earlier answer, including
                    // the correct one.
                    otherResult = Math.Abs(sum + Random.Next(5) - 5);
                } while (Answers.Take(i).Any(a => a.Text == otherResult.ToString()));
                Answers[i].Initialize(otherResult.ToString());
            }
            Answers.Sort(delegate(Answer a, Answer b) { return a.SortIndex.CompareTo(b.SortIndex); });
        }

    }
}
