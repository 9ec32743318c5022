/*
 * Loads a list of posts over HTTP during construction and exposes it through the BlogData
 * property. If the request or the parsing fails, the screen shows an alert and the list keeps its
 * prior value.
 */
using Acr.UserDialogs;
using PrineRo.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace OblaVo.ViewModels
{
    public class CollectionViewDemoScreenViewModel:BaseViewModel
    {
        List<BlogData> blogData;

        public List<BlogData> BlogData
        {
            get { return blogData; }
            set { SetProperty(ref blogData, value); }
        }

        private readonly CollectionViewDemoScreen screen;

        public CollectionViewDemoScreenViewModel(CollectionViewDemoScreen screen)
        {
            // Must be set before FetchData runs, because its catch block shows the alert on this
            // screen.
            this.screen = screen;
            FetchData();
        }

        //Fetching HTTP Request from the website using API(JSON File)
       public async void FetchData()
        {
            // Because the method is async void, the constructor returns before the list arrives,
            // and only the catch below sees any errors.
            try
            {
                var httpClient = new HttpClient();
                HttpResponseMessage response = await httpClient.GetAsync("https://jsonplaceholder.typicode.com/posts");
                // A non-success status throws here, so an error response body is never parsed as
                // posts.
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();
                this.BlogData = JsonConvert.DeserializeObject<List<BlogData>>(json);
            }
            catch (Exception e)
            {
                await screen.DisplayAlert("Error", "Failed to fetch Data", "OK");
            }
        }
    }
}
