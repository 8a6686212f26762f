/*
 * Code-behind for a user control whose constructor only loads the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Flashcard.Views
{
    public partial class AnswerButton : UserControl
    {
        public AnswerButton()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
