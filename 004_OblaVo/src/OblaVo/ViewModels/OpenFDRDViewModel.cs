using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaVo.ViewModels
{
    // The FD/RD opening form of OpenFD: product, scheme, renewal, minor flag, and the nominee's/guardian's state and city.
    public class OpenFDRDViewModel : BaseViewModel
    {
        public static bool Checkbox;
        public string flag;
        public string productcd;
        public string scheme;
        public string Autorenew = "N";
        public string MinorFlag = "N";

        // state code, state name, then city code and city name pairs.
        static readonly Dictionary<string, (string Name, Dictionary<string, string> Cities)> States = new Dictionary<string, (string, Dictionary<string, string>)>
        {
            { "27", ("MAHARASHTRA", new Dictionary<string, string> { { "MUM", "MUMBAI" }, { "PUN", "PUNE" }, { "NAG", "NAGPUR" } }) },
            { "29", ("KARNATAKA", new Dictionary<string, string> { { "BLR", "BENGALURU" }, { "MYS", "MYSURU" } }) },
            { "33", ("TAMIL NADU", new Dictionary<string, string> { { "CHE", "CHENNAI" }, { "CBE", "COIMBATORE" } }) },
            { "07", ("DELHI", new Dictionary<string, string> { { "NDL", "NEW DELHI" } }) }
        };

        public ObservableCollection<string> stateList_Data { get; } = new ObservableCollection<string>(States.Values.Select(s => s.Name));

        private ObservableCollection<string> _cityList_Data = new ObservableCollection<string>();
        public ObservableCollection<string> cityList_Data
        {
            get => _cityList_Data;
            set => SetProperty(ref _cityList_Data, value);
        }

        public OpenFDRDViewModel(string flag)
        {
            this.flag = flag;
            productcd = flag == "RD" ? "2" : "1";
        }

        public void onCityChange(object state)
        {
            var entry = States.Values.FirstOrDefault(s => s.Name == state?.ToString());
            cityList_Data = new ObservableCollection<string>(entry.Cities?.Values ?? Enumerable.Empty<string>());
        }
        public string statecodemethod(object state) => States.FirstOrDefault(s => s.Value.Name == state?.ToString()).Key;
        public string citycodemethod(object city) => States.Values.SelectMany(s => s.Cities).FirstOrDefault(c => c.Value == city?.ToString()).Key;
        public string Guardianstatecodemethod(object state) => statecodemethod(state);
        public string Guardiancitycodemethod(object city) => citycodemethod(city);
    }
}
