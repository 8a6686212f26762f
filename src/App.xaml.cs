using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Navigation;
using GalaSoft.MvvmLight.Messaging;
using Flashcard.ViewModels;
using System.IO.IsolatedStorage;
using Flashcard.Models;

namespace Flashcard
{
    /// <summary>
    /// Diese Datei enthält die App-Klasse, die das Verhalten und die Ereignishandler für die Anwendung aktiviert. Die 
    /// Ereignishandler stellen sicher, dass die Anwendung auf den Ereignislebenszyklus einer Windows Phone-Anwendung 
    /// reagieren kann.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Stellt den Telefonstammrahmen bereit, der eine zustandsbehaftete Navigation für die Anwendung ermöglicht.
        /// </summary>
        /// <returns>
        /// Das Stammframe.
        /// </returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Der Konstruktor der App-Klasse.
        /// </summary>
        public App()
        {
            // Globale Ausnahmebehandlung.
            UnhandledException += new EventHandler<ApplicationUnhandledExceptionEventArgs>(Application_UnhandledException);

            // Standard-XAML-Initialisierung
            InitializeComponent();

            // Zusätzliche Initialisierung des Telefons
            InitializePhoneApplication();
            
            // Zur Fehlerdiagnose einer Anwendung hilfreich
            if (Debugger.IsAttached)
            {
                // Der aktuelle Rahmen der Anwendung, wenn der Debugger angefügt wird, dies zeigt die Bildwiederholfrequenz an.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // PhoneApplicationService zulassen, wenn im Debugmodus ausgeführt wird, um sicherzustellen, dass die Anwendung im Debugmodus nicht inaktiv wird.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // Code, der ausgeführt wird, wenn die Anwendung (z.B. über den Startbildschirm) gestartet wird
        // Dieser Code wird nicht ausgeführt, wenn die Anwendung wiederhergestellt wird.
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // On a fresh launch, the question saved at the last close or deactivation is reloaded
            // so the user resumes it.
            RestoreSettings();
        }

        // Code, der ausgeführt wird, wenn die Anwendung aktiviert wird (in den Vordergrund verschoben wird).
        // Diese Funktion wird nicht ausgeführt, wenn die Anwendung erstmals gestartet wird.
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // A preserved instance still holds its question in the view model, so only a
            // tombstoned instance must reload it.
            if (!e.IsApplicationInstancePreserved)
            {
                RestoreSettings();
            }
        }

        // Code, der ausgeführt wird, wenn die Anwendung deaktiviert ist (im Hintergrund verschoben wird)
        // Dieser Code wird nicht ausgeführt, wenn die Anwendung geschlossen wird.
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            // Deactivation can end in termination without Closing ever running, so the question is
            // saved here as well.
            SaveSettings();
        }

        // Code, der ausgeführt wird, wenn die Anwendung geschlossen wird (z. B. wenn der Benutzer vom Startbildschirm aus "Zurück" ausführt).
        // Dieser Code wird nicht ausgeführt, wenn die Anwendung deaktiviert ist.
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
            SaveSettings();
        }

        private void RestoreSettings()
        {
            object value;

            // Nothing is stored on the very first run, so the view model keeps the question it
            // built itself.
            if (IsolatedStorageSettings.ApplicationSettings.TryGetValue("Question", out value))
            {
                ViewModel.Question = value as Question;
            }
        }
        private void SaveSettings()
        {
            // This key must stay identical to the one RestoreSettings reads. The stored Question
            // must remain serializable by IsolatedStorageSettings.
            IsolatedStorageSettings.ApplicationSettings["Question"] = ViewModel.Question;
        }

        private MainViewModel ViewModel
        {
            get
            {
                // This is the same resource instance the page binds to, so assigning Question here
                // updates the page through the view model's change notification.
                return Resources["MainViewModelDataSource"] as MainViewModel;
            }
        }

        // Code, der bei Navigationsfehlern ausgeführt wird
        private void RootFrame_NavigationFailed(object sender, System.Windows.Navigation.NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // Bei einem Navigationsfehler anhalten
                Debugger.Break();
            }
        }

        // Code, der bei nicht behandelten Ausnahmen ausgeführt wird
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Without a debugger nothing happens here and e.Handled stays false, so the runtime's
            // default handling applies.
            if (Debugger.IsAttached)
            {
                // Bei einer nicht behandelten Ausnahme anhalten
                Debugger.Break();
            }
        }

        #region Zusätzlicher Initialisierungscode für die Telefonanwendung

        private bool phoneApplicationInitialized = false;

        // Initialisiert den Stammrahmen der Anwendung nur einmal.
        private void InitializePhoneApplication()
        {
            // Repeat calls return early, so the frame and its handlers are created only once.
            if (phoneApplicationInitialized)
                return;

            // Ein Telefonstammrahmen, der die Anwendung umschließt
            RootFrame = new PhoneApplicationFrame();
            // RootVisual is assigned only after the first navigation, so the frame becomes visible
            // once it holds a page.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Navigationsfehlerbehandlung bereitstellen
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Marker, der angibt, dass die vorangehende Initialisierung abgeschlossen ist.
            phoneApplicationInitialized = true;
        }

        // Diese Funktion wird nach der ersten Navigation aufgerufen. 
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Den Stammrahmen als Stammvisual festlegen, damit die Anwendung angezeigt wird.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Das Ereignis herausnehmen, da es nicht mehr gebraucht wird.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
