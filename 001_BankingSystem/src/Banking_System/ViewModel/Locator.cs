/*
 * Builds every view model the WPF UI binds to and hands them out as properties, after first
 * running the start-up upgrade steps. The constructor runs in a fixed order. First it compares
 * versions and applies the database changes. Then it creates the window commands and the view
 * models, and lists the navigable ones in obv. Last, it restores the saved window state, shows the
 * file version and starts an online update check. The window commands act on
 * Application.Current.MainWindow, and Maximize_ saves the new window state to user settings so the
 * next start restores it.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using Dalvovio.Online;
using Dalvovio.ViewModels;
using Banking_System.Model;
using Service = Dalvovio.Service;

namespace Banking_System.ViewModel
{
    class Locator
    {
        public MainViewModel mvm { get; set; }
        public PersonViewModel pvm { get; set; }
        public LoanViewModel lvm { get; set; }
        public SalaryViewModel svm { get; set; }
        public ChildViewModel cpvm { get; set; }
        public ChildViewModel clvm { get; set; }
        public InstanceViewModel ivm { get; set; }
        public ExportViewModel evm { get; set; }
        public ChildViewExport cevm { get; set; }
        public ChildViewExportPersonBalance pbevm { get; set; }
        public SettingViewModel stvm { get; set; }
        public HelpViewModel hvm { get; set; }
        public ChangelogViewModel logvm { get; set; }
        public RegisterViewModel rvm { get; set; }
        public ObservableCollection<BaseViewModel> obv { get { return _obv; } }

        Service.IMessageBox _IMessageBox = new Service.IMessageBoxDalvovio();

        ObservableCollection<BaseViewModel> _obv = new ObservableCollection<BaseViewModel>();

        /// <summary>
        /// If the stored version differs from the running assembly's version, the registration is
        /// removed and the stored version is updated. The four database change methods run on every
        /// start, whether or not the version changed.
        /// </summary>
        private void newUpdate()
        {
            string targetVersion = Dalvovio.Version.GetAssemble();
            if (Dalvovio.Version.Get() != targetVersion)
            {
                Dalvovio.Online.Registration.Instance.RemoveRegistration();
                Dalvovio.Version.Set(targetVersion);
            }

            Database db = new Database();
            db.dbChange1060();

            db.dbChange1100();

            db.dbChange2000();

            db.dbChange2320();
        }


        public Locator()
        {
            // Runs before any view model is constructed, so all of them are created after the
            // registration and database steps.
            newUpdate();

            CloseCommand = new ButtonInterface(Close_, () => true);
            MinimizeCommand = new ButtonInterface(Minimize_, () => true);
            MaximizeCommand = new ButtonInterface(Maximize_, () => true);
            stvm = new SettingViewModel(new Service.ISaveFileDialogService(), new Service.IOpenFileDialogService());
            mvm = new MainViewModel();
            pvm = new PersonViewModel();
            lvm = new LoanViewModel();
            svm = new SalaryViewModel();
            cpvm = new ChildViewModel();
            clvm = new ChildViewModel();
            evm = new ExportViewModel(new Service.ISaveFileDialogService());
            cevm = new ChildViewExport();
            pbevm = new ChildViewExportPersonBalance();
            hvm = new HelpViewModel();
            logvm = new ChangelogViewModel();
            rvm = new RegisterViewModel();
            // Takes the shared singleton rather than a new instance; SettingViewModel reloads the
            // loan, person and salary lists through this same instance.
            ivm = InstanceViewModel.Instance;

            // Only these view models go into obv. The two ChildViewModel instances, the export
            // child views and ivm are reachable only through their own properties.
            obv.Add(mvm);
            obv.Add(pvm);
            obv.Add(lvm);
            obv.Add(svm);

            obv.Add(evm);
            obv.Add(stvm);

            obv.Add(rvm);
            
            obv.Add(hvm);
            obv.Add(logvm);

            // Needs Application.Current.MainWindow to exist already when the Locator is created,
            // or this line fails.
            Application.Current.MainWindow.WindowState = Properties.Settings.Default.WindowState;

            var fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            mvm.appVersion = fvi.FileVersion;
            mvm.siteDescription = fvi.CompanyName;

            //app-update check on app-opening
            // Compares the running file version with the available one each time the app opens.
            Update.Instance.CheckVersion(fvi.FileVersion);
        }

        public ButtonInterface CloseCommand { get; set; }
        public ButtonInterface MinimizeCommand { get; set; }
        public ButtonInterface MaximizeCommand { get; set; }

        public void Close_()
        {
            Application.Current.MainWindow.Close();
        }
        public void Minimize_()
        {
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }
        /// <summary>
        /// Normal becomes Maximized; any other state, Minimized included, becomes Normal.
        /// </summary>
        public void Maximize_()
        {
            if (Application.Current.MainWindow.WindowState == WindowState.Normal)
                Application.Current.MainWindow.WindowState = WindowState.Maximized;
            else
                Application.Current.MainWindow.WindowState = WindowState.Normal;
            Properties.Settings.Default.WindowState = Application.Current.MainWindow.WindowState;
            Properties.Settings.Default.Save();

        }
    }
}
