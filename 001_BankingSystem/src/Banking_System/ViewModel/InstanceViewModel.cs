/*
 * Keeps one shared copy of the person, loan and salary pages read from the database. Each Load
 * method records its offset, replaces its table and raises a change for that property name.
 */
using System.Data;
using Dalvovio.ViewModels;
using Banking_System.Model;

namespace Banking_System.ViewModel
{
    /// <summary>
    /// The one holder of the person, loan and salary lists; each Load reads a page of
    /// Settings generalLimit rows from the given offset.
    /// </summary>
    public class InstanceViewModel : BaseViewModel
    {
        /// <summary>
        /// Created on first access to the class, so that first access already opens the database
        /// and reads three pages; the tables must exist by then.
        /// </summary>
        public static InstanceViewModel Instance { get; } = new InstanceViewModel();

        Database db = new Database();

        /// <summary>
        /// Offset of the page last loaded for each list, so a caller can reload the same page or
        /// step on from it.
        /// </summary>
        public int _OffsetPerson;
        public int _OffsetLoan;
        public int _OffsetSalary;

        public DataTable Persons { get; private set; }
        public DataTable Loans { get; private set; }
        public DataTable Salaries { get; private set; }

        private InstanceViewModel()
        {
            // The sender argument is ignored by every Load method; this is passed only to fill it.
            LoadPerson(this, 0);
            LoadLoan(this, 0);
            LoadSalary(this, 0);
        }

        public void LoadPerson(object sender, int offset)
        {
            _OffsetPerson = offset;
            // Example: with generalLimit 30 and offset 30, rows 31 to 60 are read in id order. A
            // new DataTable replaces the old one rather than changing it, so the change notice is
            // what makes bound views show it.
            Persons = db.page("person", offset, Properties.Settings.Default.generalLimit);
            RaisePropertyChanged("Persons");
        }

        public void LoadLoan(object sender, int offset)
        {
            _OffsetLoan = offset;
            Loans = db.page("loan", offset, Properties.Settings.Default.generalLimit);
            RaisePropertyChanged("Loans");
        }

        public void LoadSalary(object sender, int offset)
        {
            _OffsetSalary = offset;
            Salaries = db.page("salary", offset, Properties.Settings.Default.generalLimit);
            RaisePropertyChanged("Salaries");
        }
    }
}
