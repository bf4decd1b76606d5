/*
 * Backs the settings screen. It holds editable copies of the saved settings and runs backup and
 * database maintenance commands. Each value is read from Properties.Settings once, at
 * construction, into a private field. Bound properties change only these fields until Save_Click
 * writes all of them back and saves once. Restore_Click writes the defaults both to the settings
 * and through the properties. The backup commands act on a Database instance. Replacing the
 * database reloads the shared InstanceViewModel lists, or sets the stored version to "0" and
 * closes the main window, so Locator's version check sees a mismatch on the next start.
 */
using Dalvovio.Service;
using Dalvovio.ViewModels;
using Banking_System.Model;
using System;
using System.IO;
using System.Windows;
using Service = Dalvovio.Service;

namespace Banking_System.ViewModel
{
    public class SettingViewModel : BaseViewModel
    {
        public string Name { get { return "تنظیمات"; } }

        Database db = new Database();

        private ISaveFileDialog _ISaveFileDialog;
        private IOpenFileDialog _IOpenFileDialog;

        /// <summary>
        /// These fields hold unsaved edits; the bound controls show them, not the stored settings.
        /// </summary>
        private int _gnrlLimit = Properties.Settings.Default.generalLimit;
        private int _gnrlCurrency = Properties.Settings.Default.Currency;
        private long _salarySalary = Properties.Settings.Default.salarySalary;
        private long _loanPrice = Properties.Settings.Default.loanPrice;
        private int _loanDuration = Properties.Settings.Default.loanDuration;
        /// <summary>
        /// A stored commission above 100 is loaded as 100, and a stored backup amount above 99 as
        /// 99.
        /// </summary>
        private double _loanCommission = Properties.Settings.Default.loanCommission > 100 ? 100 : Properties.Settings.Default.loanCommission;
        private int _bkupAmount = Properties.Settings.Default.backupAmount > 99 ? 99 : Properties.Settings.Default.backupAmount;

        public SettingViewModel(ISaveFileDialog isv, IOpenFileDialog iop)
        {
            _ISaveFileDialog = isv;
            _IOpenFileDialog = iop;

            bkupRestore = new ButtonInterface(bkupRestore_Click, () => true);
            bkupRemove = new ButtonInterface(bkupRemove_Click, () => true);
            bkupCopy = new ButtonInterface(bkupCopy_Click, () => true);
            bkupLoad = new ButtonInterface(bkupLoad_Click, () => true);
            dbDrop = new ButtonInterface(dbDrop_Click, () => true);
            dbRefreshBalance = new ButtonInterface(dbRefreshBalance_Click, () => true);
            save = new ButtonInterface(Save_Click, () => true);
            restore = new ButtonInterface(Restore_Click, () => true);
        }

        public int generalLimit
        {
            get
            {
                return _gnrlLimit;
            }
            set
            {
                if (value != _gnrlLimit)
                {
                    _gnrlLimit = value;
                    RaisePropertyChanged("generalLimit");
                }
            }
        }
        public int defGeneralLimit { get { return 30; } }

        /// <summary>
        /// The dictionary keys are the values generalCurrency takes; key 0 selects the larger
        /// default salary and loan price.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> currencyList { get { return FormatProvider._currencyList; } }
        public int generalCurrency
        {
            get
            {
                return _gnrlCurrency;
            }
            set
            {
                if (value != _gnrlCurrency)
                {
                    _gnrlCurrency = value;
                    RaisePropertyChanged("generalCurrency");
                }
            }
        }
        public int defGeneralCurrency { get { return 0; } }

        /// <summary>
        /// Shown with thousands separators, so 1234567 reads "1,234,567". The text is parsed back
        /// with EscapeCharacter.Long, and PropertyChanged is raised only when the parsed number
        /// changes.
        /// </summary>
        public string salarySalary
        {
            get
            {
                return _salarySalary.ToString("#,0");
            }
            set
            {
                if (EscapeCharacter.Long(value) != _salarySalary)
                {
                    _salarySalary = EscapeCharacter.Long(value);
                    RaisePropertyChanged("salarySalary");
                }
            }
        }
        /// <summary>
        /// Depends on the saved Currency setting, not on the unsaved generalCurrency value:
        /// currency 0 gives 100000 and any other gives 10000.
        /// </summary>
        public string defSalarySalary { get { if (Properties.Settings.Default.Currency == 0) return FormatProvider.PriceFormat(100000); else return FormatProvider.PriceFormat(10000); } }
        
        /// <summary>
        /// Unlike salarySalary, PropertyChanged is raised even when the parsed number is unchanged,
        /// so the bound text is always re-read and shown in the "#,0" format.
        /// </summary>
        public string loanPrice
        {
            get
            {
                return _loanPrice.ToString("#,0");
            }
            set
            {
                if (EscapeCharacter.Long(value) != _loanPrice)
                {
                    _loanPrice = EscapeCharacter.Long(value);
                }
                RaisePropertyChanged("loanPrice");
            }
        }
        public string loanDuration
        {
            get
            {
                return _loanDuration.ToString();
            }
            set
            {
                if (EscapeCharacter.Integer(value) != _loanDuration)
                {
                    _loanDuration = EscapeCharacter.Integer(value);
                }
                RaisePropertyChanged("loanDuration");
            }
        }
        public string loanCommission
        {
            get
            {
                return _loanCommission.ToString();
            }
            set
            {
                if (EscapeCharacter.Double(value) != _loanCommission)
                {
                    _loanCommission = EscapeCharacter.Double(value);
                }
                RaisePropertyChanged("loanCommission");
            }
        }
        
        /// <summary>
        /// Currency 0 gives 5000000 and any other currency gives 500000.
        /// </summary>
        public string defLoanPrice { get { if (Properties.Settings.Default.Currency == 0) return FormatProvider.PriceFormat(5000000); else return FormatProvider.PriceFormat(500000); } }
        public string defLoanDuration { get { return "12"; } }
        public string defLoanCommission { get { return "5"; } }

        /// <summary>
        /// Values above 99 are stored as 99, so entering 150 stores 99.
        /// </summary>
        public int backupAmount
        {
            get { return _bkupAmount; }
            set
            {
                if (value != _bkupAmount)
                {
                    if (value > 99) _bkupAmount = 99; else
                        _bkupAmount = value;
                    RaisePropertyChanged("backupAmount");
                }
            }
        }
        public int defBackupAmount { get { return 20; } }

        public ButtonInterface bkupRestore { get; set; }
        public ButtonInterface bkupRemove { get; set; }
        public ButtonInterface bkupCopy { get; set; }
        public ButtonInterface bkupLoad { get; set; }
        public ButtonInterface dbDrop { get; set; }
        public ButtonInterface dbRefreshBalance { get; set; }
        /// <summary>
        /// Proceeds only after a Yes answer. dbDrop reports success with the string "1"; any other
        /// result is appended to the error message. The loan, person and salary lists are then
        /// reloaded at their current offsets.
        /// </summary>
        private void dbDrop_Click()
        {
            if (!_IMessageBox.Show("از حذف تمامی اطلاعات مطمئن هستید؟", MessageBoxButton.YesNo, "بله، جایگزین شود", "نه، جایگزین نکن", Service.Type.Error)) return;
            string result = db.dbDrop();
            if (result == "1")
            {
                InstanceViewModel.Instance.LoadLoan(this, InstanceViewModel.Instance._OffsetLoan);
                InstanceViewModel.Instance.LoadPerson(this, InstanceViewModel.Instance._OffsetPerson);
                InstanceViewModel.Instance.LoadSalary(this, InstanceViewModel.Instance._OffsetSalary);
                _IMessageBox.Show("تمامی اطلاعات حذف شد", Service.Type.Information);
            }
            else _IMessageBox.Show("عملیات انجام نشد"+result, Service.Type.Error);
        }

        /// <summary>
        /// dbBackupRestore reports success with 1. On any other result nothing is shown and the
        /// application stays open.
        /// </summary>
        private void bkupRestore_Click()
        {
            if (!_IMessageBox.Show("آخرین عملیات شما از دیتابیس حذف می‌شود.\n آیا مطمئنید؟", MessageBoxButton.YesNo, "بله، جایگزین شود", "نه، جایگزین نکن", Service.Type.Warning)) return;

            if (db.dbBackupRestore() == 1)
            {
                InstanceViewModel.Instance.LoadLoan(this, InstanceViewModel.Instance._OffsetLoan);
                InstanceViewModel.Instance.LoadPerson(this, InstanceViewModel.Instance._OffsetPerson);
                InstanceViewModel.Instance.LoadSalary(this, InstanceViewModel.Instance._OffsetSalary);
                string message = "دیتابیس جایگزین شد" + System.Environment.NewLine + "نرم‌افزار را بسته و دوباره اجرا کنید";
                _IMessageBox.Show(message, Service.Type.Information);
                // Setting the stored version to "0" makes Locator's next start treat the version
                // as changed, so it removes the registration and stores the real version again.
                Dalvovio.Version.Set("0");
                Application.Current.MainWindow.Close();
            }

        }
        /// <summary>
        /// Passes 0 here, where Save_Click passes the configured backup amount. A result other than
        /// 1 is shown as "no backup file exists".
        /// </summary>
        private void bkupRemove_Click()
        {
            if (!_IMessageBox.Show("آیا مطمئنید؟", MessageBoxButton.YesNo, "بله، حذف شوند", "نه، حذف نکن", Service.Type.Warning)) return;

            if (db.dbBackupRemove(0) == 1) _IMessageBox.Show("تمامی فایل‌ها با موفقیت حذف شدند", Service.Type.Information);
            else
                _IMessageBox.Show("فایل پشتیبان وجود ندارد!", Service.Type.Error);
        }
        /// <summary>
        /// A null path means the dialog was closed without a choice. The live database file is
        /// copied to the chosen path, overwriting any file already there.
        /// </summary>
        private void bkupCopy_Click()
        {
            string filepath = _ISaveFileDialog.Show("ذخیره دیتابیس", Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Database.db", "Database File (*.db) | *.db");

            if (filepath != null)
            {
                File.Copy(db.fullName, filepath, true);
                _IMessageBox.Show("با موفقیت ذخیره شد", Service.Type.Information);
            }
        }
        /// <summary>
        /// Overwrites the live database file with the chosen file. The application then resets the
        /// stored version and closes, so the new file is used from the next start.
        /// </summary>
        private void bkupLoad_Click()
        {
            string filepath = _IOpenFileDialog.Show("انتخاب دیتابیس", Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Database File (*.db) | *.db");

            if (filepath != null)
            {
                File.Copy(filepath, db.fullName, true);

                _IMessageBox.Show("دیتابیس با موفقیت افزوده شد" + System.Environment.NewLine + "برنامه را بسته و دوبا‌ره باز کنید", Service.Type.Information);
                Dalvovio.Version.Set("0");
                Application.Current.MainWindow.Close();
            }
        }

        /// <summary>
        /// The information message is shown after refreshBalances returns, with no check of its
        /// outcome.
        /// </summary>
        private void dbRefreshBalance_Click()
        {
            db.refreshBalances();
            _IMessageBox.Show("تمامی موجودی‌ها بروز شدند", Service.Type.Information);
        }

        public ButtonInterface save { get; set; }
        public ButtonInterface restore { get; set; }
        /// <summary>
        /// Copies every field into Properties.Settings and calls Save once at the end. It also
        /// calls dbBackupRemove with the saved backup amount; the edits take effect after a
        /// restart.
        /// </summary>
        private void Save_Click()
        {
            Properties.Settings.Default.generalLimit = _gnrlLimit;
            RaisePropertyChanged("generalLimit");

            Properties.Settings.Default.Currency = _gnrlCurrency;
            RaisePropertyChanged("generalCurrency");

            Properties.Settings.Default.backupAmount = _bkupAmount;
            db.dbBackupRemove(_bkupAmount);
            RaisePropertyChanged("backupAmount");

            Properties.Settings.Default.salarySalary = _salarySalary;
            RaisePropertyChanged("salarySalary");

            Properties.Settings.Default.loanPrice = _loanPrice;
            Properties.Settings.Default.loanDuration = _loanDuration;
            Properties.Settings.Default.loanCommission = _loanCommission;
            RaisePropertyChanged("loanPrice");
            RaisePropertyChanged("loanDuration");
            RaisePropertyChanged("loanCommission");

            Properties.Settings.Default.Save();
            _IMessageBox.Show("تنظیمات ذخیره شد. برنامه را بسته و دوباره باز کنید", Service.Type.Information);
        }

        /// <summary>
        /// Each default is written both to the settings and through the matching property, so the
        /// bound controls update. String defaults are parsed back to numbers, so defLoanDuration
        /// "12" is stored as 12.
        /// </summary>
        private void Restore_Click()
        {
            Properties.Settings.Default.generalLimit = defGeneralLimit;
            generalLimit = defGeneralLimit;
            RaisePropertyChanged("generalLimit");

            Properties.Settings.Default.Currency = defGeneralCurrency;
            generalCurrency = defGeneralCurrency;
            RaisePropertyChanged("generalCurrency");

            Properties.Settings.Default.backupAmount = defBackupAmount;
            backupAmount = defBackupAmount;
            RaisePropertyChanged("backupAmount");

            // Currency was set to 0 above, so these defaults resolve to the currency-0 values:
            // 100000 for salary and 5000000 for the loan price.
            Properties.Settings.Default.salarySalary = EscapeCharacter.Long(defSalarySalary);
            salarySalary = defSalarySalary;
            RaisePropertyChanged("salarySalary");

            Properties.Settings.Default.loanPrice = EscapeCharacter.Long(defLoanPrice);
            loanPrice = defLoanPrice;
            RaisePropertyChanged("loanPrice");

            Properties.Settings.Default.loanDuration = EscapeCharacter.Integer(defLoanDuration);
            loanDuration = defLoanDuration;
            RaisePropertyChanged("loanDuration");

            Properties.Settings.Default.loanCommission = EscapeCharacter.Double(defLoanCommission);
            loanCommission = defLoanCommission;
            RaisePropertyChanged("loanCommission");

            Properties.Settings.Default.Save();
            _IMessageBox.Show("تنظیمات به‌حالت اولیه برگشت. برنامه را بسته و دوباره باز کنید", Service.Type.Information);
        }
    }
}
