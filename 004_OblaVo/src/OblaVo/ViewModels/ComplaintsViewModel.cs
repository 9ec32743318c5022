/*
 * Builds a fixed list of eight complaint entries in the constructor and exposes it for binding.
 * Nothing is loaded from a server; five entries are Pending and three Resolved.
 */
using System.Collections.ObjectModel;

using Xamarin.Forms;

namespace PrineRo.ViewModels
{
    public class ComplaintsViewModel
    {
        /// <summary>
        /// The class declares no change notification, so assigning a new collection after binding
        /// is not announced. Adding to or removing from the existing collection is announced
        /// through ObservableCollection.
        /// </summary>
        public ObservableCollection<ComplaintsData> ComplaintList_Data { get; set; }

        public ComplaintsViewModel()
        {
            ComplaintList_Data = new ObservableCollection<ComplaintsData>
            {
                new ComplaintsData{
                    // Status text and StatusColor are set separately in each entry and must be
                    // kept matching. Pending entries use "#FF6262" and Resolved entries use
                    // "#53D824", the same hex that CardsViewModel gives active cards.
                    ComplaintTitle="Complaint Title",
                    Date="01 Oct 2021, 10.34PM",
                    Status="Status : Pending",
                    StatusColor=Color.FromHex("#FF6262"),
                    RefNo="Ref. No. 24989348345"
                },
                new ComplaintsData{
                    ComplaintTitle="Complaint Title",
                    Date="01 Oct 2021, 10.34PM",
                    Status="Status : Resolved",
                    StatusColor=Color.FromHex("#53D824"),
                    RefNo="Ref. No. 24989348345"
                },
                new ComplaintsData{
                    ComplaintTitle="Complaint Title",
                    Date="01 Oct 2021, 10.34PM",
                    Status="Status : Pending",
                    StatusColor=Color.FromHex("#FF6262"),
                    RefNo="Ref. No. 24989348345"
                },
                new ComplaintsData{
                    ComplaintTitle="Complaint Title",
                    Date="01 Oct 2021, 10.34PM",
                    Status="Status : Pending",
                    StatusColor=Color.FromHex("#FF6262"),
                    RefNo="Ref. No. 24989348345"
                },
                new ComplaintsData{
                    ComplaintTitle="Complaint Title",
                    Date="01 Oct 2021, 10.34PM",
                    Status="Status : Resolved",
                    StatusColor=Color.FromHex("#53D824"),
                    RefNo="Ref. No. 24989348345"
                },
                new ComplaintsData{
                    ComplaintTitle="Complaint Title",
                    Date="01 Oct 2021, 10.34PM",
                    Status="Status : Resolved",
                    StatusColor=Color.FromHex("#53D824"),
                    RefNo="Ref. No. 24989348345"
                },
                new ComplaintsData{
                    ComplaintTitle="Complaint Title",
                    Date="01 Oct 2021, 10.34PM",
                    Status="Status : Pending",
                    StatusColor=Color.FromHex("#FF6262"),
                    RefNo="Ref. No. 24989348345"
                },
                new ComplaintsData{
                    ComplaintTitle="Complaint Title",
                    Date="01 Oct 2021, 10.34PM",
                    Status="Status : Pending",
                    StatusColor=Color.FromHex("#FF6262"),
                    RefNo="Ref. No. 24989348345"
                }
            };
        }
    }
}
