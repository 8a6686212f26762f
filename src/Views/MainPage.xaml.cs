/*
 * Code-behind for the main page; it only loads the page's XAML.
 */
using Flashcard.ViewModels;
using Microsoft.Phone.Controls;
namespace Flashcard.Views
{
    public partial class MainPage : PhoneApplicationPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
