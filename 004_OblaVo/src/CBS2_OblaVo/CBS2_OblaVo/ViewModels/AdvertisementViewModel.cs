/*
 * Loads advertisement banner images from the server into a static list that a view binds to.
 * getDynamicImage shows a loading dialog, clears the list and sends a fixed advertisement request
 * through RestClient. On error code 0 it decodes each returned base64 image into an ImageSource.
 * Every failure path hides the dialog and appends one bundled fallback banner, so a failed call
 * still leaves at least one entry. Those paths are a null response, a null error object, a
 * non-zero code, a bad payload and a thrown exception.
 */
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.IO;
using PrineRo.FHttpClient;
using ElveTro.Models;
using Newtonsoft.Json;
using static PrineRo.FHttpClient.RestClient;
using System.Net.Http;
using static PrineRo.Helpers.TSession;
using static PrineRo.FHttpClient.AppState.AppState;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using OblaVo.Globals;
using OblaVo.ViewModels;
using FHttpClient = PrineRo.FHttpClient;

namespace OblaVo.ViewModels
{
    public class AdvertisementViewModel : BaseViewModel
    {
        /// <summary>
        /// This list is static, so every instance and every view reads the same images, and a later
        /// call to getDynamicImage replaces them for all of them.
        /// </summary>
        public static List<ImageCallData> _imageSource = new List<ImageCallData>();

        public ObservableCollection<ImageCallData> imageSource
        {
            // Each read builds a new ObservableCollection copy. Nothing here raises a change
            // notification, so a binding sees new images only when it reads this property again
            // after getDynamicImage finishes.
            get { return new ObservableCollection<ImageCallData>(_imageSource); }
        }
        public async Task getDynamicImage()
        {
            try
            {
                UserDialogs.Instance.ShowLoading();
                FHttpClient.RestClient restclient = new FHttpClient.RestClient();
                var MobNon = await SecureStorage.GetAsync("MobileNumber");
                // Clearing before the request keeps images from an earlier call from mixing with
                // the new result or with the fallback.
                _imageSource.Clear();
                FSwitchAdvertisementRequest appChannel = new FSwitchAdvertisementRequest()
                {
                    BankName = "DALLAVEX",

                };
                FResponse response = null;
                response = await restclient.Invoke<FSwitchAdvertisementRequest, FResponse>(appChannel, OblaVo.Globals.HeaderGlobal.Headers, "N");
                if (response != null)
                {
                    if (response.Error != null)
                    {
                        if (response.Error.Code == 0)
                        {
                            try
                            {
                                var lst = JsonConvert.DeserializeObject<List<GetImageForFlashScreenLst>>(response.Body);
                                for (int i = 0; i < lst.Count; i++)
                                {
                                    var imgStream = lst[i].image;
                                    byte[] Base64Stream = Convert.FromBase64String(imgStream);
                                    _imageSource.Add(new ImageCallData()
                                    {
                                        ImageString = ImageSource.FromStream(() => new MemoryStream(Base64Stream)),
                                    });
                                }
                            }
                            catch (Exception)
                            {
                                // If decoding fails part way through, the images already added
                                // stay in the list and the fallback banner is appended after them.
                                _imageSource.Add(new ImageCallData()
                                {
                                    ImageString = "banner_icon_21.jpg"
                                });
                                UserDialogs.Instance.HideLoading();
                            }
                            UserDialogs.Instance.HideLoading();
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            _imageSource.Add(new ImageCallData()
                            {
                                ImageString = "banner_icon_21.jpg"
                            });
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        _imageSource.Add(new ImageCallData()
                        {
                            ImageString = "banner_icon_21.jpg"
                        });
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    _imageSource.Add(new ImageCallData()
                    {
                        ImageString = "banner_icon_21.jpg"
                    });
                }
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
                _imageSource.Add(new ImageCallData()
                {
                    ImageString = "banner_icon_21.jpg"
                });
            }
        }
    }

    public class ImageCallData
    {
        /// <summary>
        /// The property is typed as ImageSource. Assigning a plain file-name string relies on the
        /// implicit string-to-ImageSource conversion in Xamarin.Forms, which loads a file image.
        /// </summary>
        public ImageSource ImageString { get; set; }
    }
}
