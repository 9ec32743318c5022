/*
 * Drives cascading state, city and branch pickers for the locator screens. A constructor takes
 * either a BranchLocation list or a BranchInfo list and fills the state choices.
 * StateChanged/CityChanged or BranchStateChanged/BranchCityChanged then narrow cities and branches
 * from that data. The source lists live in static properties, so every instance shares them and
 * the last loading constructor decides what the Changed methods filter. The static All collection
 * holds three template entries, ATM, Branch and Locker, built through the parameterless
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PrineRo.Helpers;

namespace PrineRo.Models
{
    public class LocateUsData : PropertyNotifier
    {
        public string Title { get; set; }
        public string StateLbl { get; set; }
        public string CityLbl { get; set; }
        public string BranchLbl { get; set; }

        /// <summary>
        /// Sets every collection to empty and also resets the static BranchLocations_, BranchData
        /// and BranchData1, so creating a template instance discards data loaded earlier.
        /// </summary>
        public LocateUsData()
        {
            Title = "";

            BranchLocations = new List<BranchLocation>();

            BranchLocations_ = new List<BranchLocation>();

            States = new ObservableCollection<string>();
            Cities = new ObservableCollection<string>();
            Branches = new ObservableCollection<string>(); ;

            Cities_ = new ObservableCollection<string>();
            Branches_ = new ObservableCollection<string>(); ;

            BranchData = new List<BranchInfo>();
            BranchData1 = new List<BranchInfo1>();


            _Branches = new ObservableCollection<string>();

        }

        /// <summary>
        /// Rebuilds branch choices for one city from the shared BranchLocations_, keeping each name
        /// once and sorted; e.g. (A, Pune), (B, Pune), (A, Pune), (C, Nashik) with city Pune gives
        /// [A, B].
        /// </summary>
        public void CityChanged(string city)
        {
            var branches = new List<string>();

            foreach (var loc in BranchLocations_)
            {
                if (!branches.Exists(x => x == loc.Branch))
                {
                    if(loc.City==city)
                    branches.Add(loc.Branch);
                }
            }
            branches.Sort();
            Branches = new ObservableCollection<string>(branches);

            // Clearing first empties the old collection for any view still holding it, before the
            // new instance is assigned.
            Branches_?.Clear();
            Branches_ = new ObservableCollection<string>(branches);

            // The auto-properties raise nothing on assignment, so bound views learn of the new
            // collections only through these calls.
            OnPropertyChanged("Branches");
            OnPropertyChanged("Branches_");


        }


        /// <summary>
        /// Same as CityChanged one level up: distinct cities of the given state, sorted; branch
        /// choices are left untouched.
        /// </summary>
        public void StateChanged(string state)
        {

            var cities = new List<string>();

            foreach (var loc in BranchLocations_)
            {
                if (!cities.Exists(x => x == loc.City))
                {
                    if (loc.State == state)
                        cities.Add(loc.City);
                }

            }
            cities.Sort();
            Cities = new ObservableCollection<string>(cities);

            Cities_?.Clear();
            Cities_ = new ObservableCollection<string>(cities);

            OnPropertyChanged("Cities");
            OnPropertyChanged("Cities_");
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so Cities, Branches and their copies
        /// stay null until the first StateChanged or CityChanged; the ?. before Clear covers that.
        /// </summary>
        public LocateUsData(string title, List<BranchLocation> list)
        {
            Title = title;

            StateLbl = "State";
            CityLbl = "City";
            BranchLbl = "Branch";

            BranchLocations = list;
            // Storing into the static copy makes this list what StateChanged and CityChanged
            // filter, for every instance, until another constructor replaces it.
            BranchLocations_ = list;

            var states = new List<string>();

            // Distinct states in sorted order, e.g. [Goa, Assam, Goa] becomes [Assam, Goa].
            foreach (var loc in BranchLocations)
            {
                if (!states.Exists(x => x == loc.State))
                {
                    states.Add(loc.State);
                }

            }
            states.Sort();
            States = new ObservableCollection<string>(states);
        }

        /// <summary>
        /// Works like the previous constructor but on BranchInfo data; States is not set here, and
        /// the sorted distinct states go into _Branches instead.
        /// </summary>
        public LocateUsData(string title, List<BranchInfo> list)
        {
            Title = title;

            StateLbl = "State";
            CityLbl = "City";
            BranchLbl = "Branch";

            // Static, so BranchStateChanged and BranchCityChanged read this list from any
            // instance.
            BranchData = list;

            var states = new List<string>();

            foreach (var loc in BranchData)
            {
                // BrcCd is an int; e.g. 42 becomes 000042, while codes of six or more digits stay
                // as they are.
                var str = loc.BrcCd.ToString();


                // pad the branch code with leading zeros to 6 digits
                while (str.Length < 6)
                    str = "0" + str;

                // BranchData1 is appended to, not replaced, so rows from earlier calls remain
                // unless the parameterless constructor ran in between; Latitude is copied into
                // lattide.
                BranchData1.Add(new BranchInfo1()
                {
                    BrcCd = str,
                    Address = loc.Address,
                    BrcName = loc.BrcName,
                    lattide = loc.Latitude,
                    Longitude = loc.Longitude,
                    pincode = loc.pincode,
                    City = loc.City,
                    State = loc.State,
                    tele1 = loc.tele1,
                    IFSCCode = loc.IFSCCode,
                    MICRCODE=loc.MICRCODE
                });


                if (!states.Exists(x => x == loc.State))
                {
                    states.Add(loc.State);
                }

            }
            states.Sort();
            _Branches = new ObservableCollection<string>(states);
        }

        /// <summary>
        /// Cities for a state, read from the static BranchData, distinct and sorted.
        /// </summary>
        public void BranchStateChanged(string state)
        {

            var cities = new List<string>();

            foreach (var loc in BranchData)
            {
                if (!cities.Exists(x => x == loc.City))
                {
                    if (loc.State == state)
                        cities.Add(loc.City);
                }

            }
            cities.Sort();
            Cities = new ObservableCollection<string>(cities);

            Cities_?.Clear();
            Cities_ = new ObservableCollection<string>(cities);

            OnPropertyChanged("Cities");
            OnPropertyChanged("Cities_");
        }

        /// <summary>
        /// Branch names for a city from BranchData; unlike CityChanged, the result keeps source
        /// order and is not sorted.
        /// </summary>
        public void BranchCityChanged(string city)
        {
            var branches = new List<string>();

            foreach (var loc in BranchData)
            {
                if (!branches.Exists(x => x == loc.BrcName))
                {
                    if (loc.City == city)
                        branches.Add(loc.BrcName);
                }
            }

            Branches?.Clear();
            Branches = new ObservableCollection<string>(branches);

            Branches_?.Clear();
            Branches_ = new ObservableCollection<string>(branches);

            OnPropertyChanged("Branches");
            OnPropertyChanged("Branches_");


        }


        /// <summary>
        /// Built at type initialization through the parameterless constructor, which sets the
        /// static lists to empty before any loading constructor runs.
        /// </summary>
        public static ObservableCollection<LocateUsData> All = new ObservableCollection<LocateUsData>
        {
            new LocateUsData
            {
                Title="ATM",
                StateLbl="State",
                CityLbl="City",
                BranchLbl="Branch"
            },
             new LocateUsData
            {
                 Title="Branch",
               StateLbl="State",
                CityLbl="City",
                BranchLbl="Branch"
            },
             new LocateUsData
            {
                 Title="Locker",
                StateLbl="State",
                CityLbl="City",
                BranchLbl="Branch"

            }
        };

        public List<BranchLocation> BranchLocations { get; set; }
        /// <summary>
        /// Static: every instance shares it, so loading one locator changes what all the others
        /// filter.
        /// </summary>
        public static List<BranchLocation> BranchLocations_ { get; set; } //added to keep track
        public ObservableCollection<string> States { get; set; }
        public ObservableCollection<string> Cities { get; set; }
        public ObservableCollection<string> Branches { get; set; }

        public ObservableCollection<string> Cities_ { get; set; }
        public ObservableCollection<string> Branches_ { get; set; }

        /// <summary>
        /// Static and shared like BranchLocations_; BranchData1 holds the padded-code copies of
        /// BranchData rows.
        /// </summary>
        public static List<BranchInfo> BranchData { get; set; }
        public static List<BranchInfo1> BranchData1 { get; set; }

        /// <summary>
        /// Filled with sorted distinct state names by the BranchInfo constructor.
        /// </summary>
        public ObservableCollection<string> _Branches { get; set; }
    }
}
