/*
 * Loads the full ATM or branch list from a remote service, turns it into sorted, de-duplicated
 * state, city and branch-name lists for cascading pickers, and opens a detail page or the device
 * map for the chosen entry. MainFunc fills listt or blistt and the state list. StateChanged then
 * narrows the cities, CityChanged narrows the branch names, and BranchChange looks up the chosen
 * entry, copies its details into public fields and pushes a detail page. ShowMap later reads those
 * fields. The same type string, "ATM" or "BRANCH", has to be passed to every step, because each
 * step uses it to choose between the two loaded lists. Failures end in an alert or an error popup,
 * and the loading indicator is hidden on every path after it is shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using OblaVo.Globals;
using OblaVo.Views.OtherServices.LocateUs;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// Holds the picker state for both locator modes in one instance, so loading one mode replaces
    /// the state list that the other mode built.
    /// </summary>
    internal class ATMViewModel : BaseViewModel
    { 
        public Command ShowMap { get; }
        /// <summary>
        /// Latt and Longi stay as the raw strings of the selected entry, set by BranchChange, and
        /// are parsed only when the map is opened.
        /// </summary>
        public string Latt;
        public string Longi;
        public string Brc;
        public string BrcCode;
        public string Telephone;
        public string ifsc;
        /// <summary>
        /// Holds the response from the most recent MainFunc call of either type.
        /// </summary>
        FResponse fresponse;
        List<Atm> atmresponse;
        List<Branch> branchresponse;
        private string _statepicker;
        /// <summary>
        /// The setter only stores the value and raises change notification; choosing a state does
        /// not filter anything until StateChanged is called.
        /// </summary>
        public string SelectState
        {
            get
            {
                return _statepicker;
            }
            set
            {
                SetProperty(ref _statepicker, value);
            }
        }
        private string _citypicker;
        public string SelectCity
        {
            get
            {
                return _citypicker;

            }
            set
            {
                SetProperty(ref _citypicker, value);
            }
        }
        private string _branchpicker;
        public string SelectBranch
        {
            get
            {
                return _branchpicker;
            }
            set
            {
                SetProperty(ref _branchpicker, value);
            }
        }
        /// <summary>
        /// MainFunc replaces these with the deserialized response lists; StateChanged, CityChanged
        /// and BranchChange read whichever one matches the type.
        /// </summary>
        public List<Atm> listt = new List<Atm>();
        public List<Branch> blistt = new List<Branch>();
        List<string> stateList_Data = new List<string>();
        List<string> cityList_Data = new List<string>();
        List<string> branchList_Data = new List<string>();
         
        public List<string> _branchesnew = new List<string>();
        /// <summary>
        /// Each get builds a new ObservableCollection copied from the backing list, so later edits
        /// to the backing list only show up when a binding reads the property again.
        /// </summary>
        public ObservableCollection<string> StateList_Data
        {

            get
            {
                return new ObservableCollection<string>(stateList_Data);
            }
        }
        public ObservableCollection<string> CityList_Data
        {

            get
            {
                return new ObservableCollection<string>(cityList_Data);
            }
        }
        public ObservableCollection<string> BranchList_Data
        {
            get
            {
                return new ObservableCollection<string>(branchList_Data);
            }
        }
        public ATMViewModel()
        {
            // Binds the map command to OnClickShowMap, which relies on BranchChange having filled
            // Latt, Longi and Brc first.
            ShowMap = new Command(OnClickShowMap);
        }
        async void OnClickShowMap(object obj)
        {
            // The timeout check gets the previous activity time before it is overwritten with now,
            // so swapping these two lines would always measure a gap of roughly zero.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            try
            {

                // double.Parse follows the current culture's number format; a null, empty or
                // unparsable value throws here, and the empty catch below swallows it, so the tap
                // does nothing.
                var lat = double.Parse(Latt);                // your latitude here
                var lng = double.Parse(Longi);               // your longitude here

                var mapLocation = new Location(lat, lng);

                // Brc, the selected branch name, becomes the label of the pin in the external map
                // app.
                var options = new MapLaunchOptions { Name = Brc };


                await Xamarin.Essentials.Map.OpenAsync(mapLocation, options);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Always returns an empty string; its real output is the listt or blistt and
        /// stateList_Data fields it fills. Any type other than "ATM" or "BRANCH" does no work.
        /// </summary>
        public async Task<string> MainFunc(String type)
        { 
            if (type == "ATM")
            {
                int exceptionValue = 0;
                Object exception = null;
                try
                {
                    var request = new FSwitchAllAtmLocatorRequest
                    {
                        Key = "ALLATM",
                    };
                     

                    PrineRo.FHttpClient.RestClient restClient = new PrineRo.FHttpClient.RestClient();
                    // The loading indicator is shown before the network call, and every branch
                    // below hides it before showing a popup or finishing.
                    UserDialogs.Instance.ShowLoading("", null);
                    fresponse = await restClient.Invoke<FSwitchAllAtmLocatorRequest, FResponse>(request, HeaderGlobal.Headers);
                         

                    // There are three failure levels: no response, a response with no Error
                    // object, and a non-zero Error.Code, which shows the server's message. Only
                    // Code 0 with a non-null body list fills the data.
                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            if (fresponse.Error.Code == 0)
                            {
                                // Clear empties the old list object, and the next line replaces
                                // the reference with the freshly deserialized list.
                                listt.Clear();
                                atmresponse = JsonConvert.DeserializeObject<List<Atm>>(fresponse.Body);
                                listt = atmresponse;
                                if (atmresponse != null)
                                {

                                    UserDialogs.Instance.HideLoading();
                                    // The state list is rebuilt from scratch. Exists keeps each
                                    // state once and Sort runs after every item, so for entries
                                    // with states B, A, B the result is A, B.
                                    stateList_Data = new List<string>();
                                    List<string> statelist = new List<string>();

                                    foreach (var stlit in atmresponse)
                                    {

                                        if (!stateList_Data.Exists(x => x == stlit.State))
                                        {
                                            stateList_Data.Add(stlit.State);
                                        }
                                        stateList_Data.Sort();
                                    }

                                }

                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                    }
                }
                catch (RestClientException e)
                {
                    // The exception is only recorded here, and the popup is shown after the try
                    // block. RestClientException has to be caught before the general Exception
                    // clause.
                    exception = e;
                    exceptionValue = 1;
                }
                catch (Exception e)
                {
                    exception = e;
                    exceptionValue = 2;
                }
                // 0 means no exception was caught. Cases 1 and 2 both hide the loader and show the
                // same generic popup.
                switch (exceptionValue)
                {
                    case 1:
                        RestClientException e = (RestClientException)exception;

                        UserDialogs.Instance.HideLoading();
                        e.ToString();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                        break;
                    case 2:
                        //Show Error  
                        Exception ex = (Exception)exception;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                        break;
                }
            }
            else if (type == "BRANCH")
            {
                int exceptionValue = 0;
                Object exception = null;
                try
                {
                    var request = new FSwitchAllBranchLocatorRequest
                    {
                        Key = "ALLBRANCH",
                    };

                    // Only the branch path reloads the shared headers before the request; the ATM
                    // path sends HeaderGlobal.Headers as it already stands.
                    await HeaderGlobal.LoadHeader();
                    PrineRo.FHttpClient.RestClient restClient = new PrineRo.FHttpClient.RestClient();
                    UserDialogs.Instance.ShowLoading("", null);
                    fresponse = await restClient.Invoke<FSwitchAllBranchLocatorRequest, FResponse>(request, HeaderGlobal.Headers);

                    


                    if (fresponse != null)
                    {
                        if (fresponse.Error != null)
                        {
                            // A null or empty server message is replaced by the generic text
                            // before the code is checked, so the alert in the non-zero branch
                            // never shows blank text.
                            fresponse.Error.Message = fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                            if (fresponse.Error.Code == 0)
                            {
                                blistt.Clear();
                                branchresponse = JsonConvert.DeserializeObject<List<Branch>>(fresponse.Body);
                                blistt = branchresponse;
                                if (branchresponse != null)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    stateList_Data = new List<string>();
                                    List<string> statelist = new List<string>();

                                    foreach (var stlit in branchresponse)
                                    {
                                        if (!stateList_Data.Exists(x => x == stlit.State))
                                        {
                                            stateList_Data.Add(stlit.State);
                                        }
                                        stateList_Data.Sort();
                                    }
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                    }
                }
                catch (RestClientException e)
                {
                    exception = e;
                    exceptionValue = 1;
                }
                catch (Exception e)
                {
                    exception = e;
                    exceptionValue = 2;
                }
                switch (exceptionValue)
                {
                    case 1:
                        RestClientException e = (RestClientException)exception;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                        break;
                    case 2:
                        //Show Error  
                        Exception ex = (Exception)exception;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                        break;
                }
            }
            return "";
        }
        /// <summary>
        /// Rebuilds the city list from the list loaded for the given type. It keeps only entries
        /// whose State equals the chosen state, removes duplicates and sorts the result. For
        /// example, entries (X, Pune), (X, Agra), (Y, Goa), (X, Pune) with state X give Agra, Pune.
        /// </summary>
        public void StateChanged(String state, String type)
        {
            if (type == "ATM")
            {
                List<string> citylist = new List<string>();

                cityList_Data.Clear();
                foreach (var citylis in listt)
                {

                    if (!cityList_Data.Exists(x => x == citylis.City) && citylis.State == state)
                    {
                        cityList_Data.Add(citylis.City);
                    }

                }
                cityList_Data.Sort();
                // A change notification is raised under the backing field's name after the
                // rebuild.
                OnPropertyChanged("cityList_Data");
            }
            else if (type == "BRANCH")
            {
                List<string> citylist = new List<string>();

                cityList_Data.Clear();
                foreach (var citylis in blistt)
                {

                    if (!cityList_Data.Exists(x => x == citylis.City) && citylis.State == state)
                    {
                        cityList_Data.Add(citylis.City);
                    }

                }
                cityList_Data.Sort();
                OnPropertyChanged("cityList_Data");
            }
        }
        /// <summary>
        /// Filters on City alone, without checking the state, so an entry in any state whose city
        /// has the chosen name adds its branch. ATM entries contribute their Branch property and
        /// branch entries their BranchName.
        /// </summary>
        public void CityChanged(String city, String type)
        {
            if (type == "ATM")
            {
                List<string> branchlist = new List<string>();
                branchList_Data.Clear();
                foreach (var brclist in listt)
                {

                    if (!branchList_Data.Exists(x => x == brclist.Branch) && brclist.City == city)
                    {
                        branchList_Data.Add(brclist.Branch);
                    }


                }
                // No change notification is raised here; the sorted list is seen on the next read
                // of BranchList_Data.
                branchList_Data.Sort();
            }
            else if (type == "BRANCH")
            {
                List<string> branchlist = new List<string>();
                branchList_Data.Clear();
                foreach (var brclist in blistt)
                {

                    if (!branchList_Data.Exists(x => x == brclist.BranchName) && brclist.City == city)
                    {
                        branchList_Data.Add(brclist.BranchName);
                    }


                }
                branchList_Data.Sort();
            }
        }
        /// <summary>
        /// Selects the first entry whose name matches. Duplicate names resolve to the earliest one
        /// in the loaded list, and no match makes First throw. The entry's details are copied into
        /// the public fields that the map command reads.
        /// </summary>
        public async void BranchChange(String branch, String type)
        {
            if (type == "ATM")
            {
                List<string> allatmlist = new List<string>(); 

                var ad = listt.Where(x => x.Branch == branch).First();
                Brc = ad.Branch;
                Latt = ad.Lattitude;
                Longi = ad.Longitude;
                Telephone = ad.Telephone;
                
                // The detail page receives the selected values as arguments and also binds
                // directly to the selected entry object.
                ATMViewScreen page = new ATMViewScreen(Brc, Latt, Longi, Telephone);
                page.BindingContext = ad;
                await NavigationService.PushAsync(page);
            }
            else if (type == "BRANCH")
            {
                List<string> allatmlist = new List<string>(); 

                var ad = blistt.Where(x => x.BranchName == branch).First();
                // BranchCode is turned into a string here because the field that stores it is a
                // string.
                BrcCode =ad.BranchCode.ToString();
                Brc = ad.BranchName;
                Latt = ad.Lattitude; 
                Longi = ad.Longitude;
                Telephone = ad.Telephone;
                // Only the branch path records an IFSC code, which is passed to BranchViewScreen;
                // the ATM page gets no equivalent value.
                ifsc = ad.IfscCode;

                BranchViewScreen page = new BranchViewScreen(Brc, Latt, Longi, Telephone, ifsc);
                page.BindingContext = ad;
                await NavigationService.PushAsync(page);
            }
            
        }
        /// <summary>
        /// Returns an empty string without doing any work.
        /// </summary>
        public async Task<String> BranchLocation()
        { 
            return "";
        }
    }
}
