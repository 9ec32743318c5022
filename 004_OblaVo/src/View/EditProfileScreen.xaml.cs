/*
 * Code-behind for a screen where three check boxes choose what Continue opens. Each box's change
 * handler sets its opacity to 1 when checked and 0.45 when unchecked. Continue pushes a screen for
 * the checked box, and the back button pops to the root page.
 */
using System;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditProfileScreen
	{
		public EditProfileScreen()
		{
			InitializeComponent();
			// Starts with ChangeProfile selected at full opacity and Showmmid dimmed.
			ChangeProfile.IsChecked = true;
			Showmmid.Opacity = .45;
			ChangeProfile.Opacity = 1;
		}

		private async void Backbutton_Clicked(object sender, EventArgs e)
		{
			// Pops every page above the root, not just this one.
			await Navigation.PopToRootAsync();
		}
		private void ChangeProfileCheckChange(object sender, Xamarin.Forms.CheckedChangedEventArgs e)
		{
			if (ChangeProfile.IsChecked)
			{
				ChangeProfile.Opacity = 1;
			}
			else { ChangeProfile.Opacity = 0.45; }
		}

		private void Showmmid_CheckedChanged(object sender, Xamarin.Forms.CheckedChangedEventArgs e)
		{
			if (Showmmid.IsChecked)
			{
				Showmmid.Opacity = 1;
			}
			else { Showmmid.Opacity = 0.45; }
		}
		public async void onContinueClicked(object sender, EventArgs e)
		{
			// The checks run in order, so a checked ChangeProfile means nothing is pushed, even
			// when Showmmid or updatemail is also checked.
			if(ChangeProfile.IsChecked)
            {
			}
			else if(Showmmid.IsChecked)
            {
				await Navigation.PushAsync(new ShowMmidScreen());
			}
			else if(updatemail.IsChecked)
            {
				await Navigation.PushAsync(new OblaVo.Views.UpdateEmailScreen());
			}
		}

        private void updatemail_CheckedChanged(object sender, Xamarin.Forms.CheckedChangedEventArgs e)
        {
			if (updatemail.IsChecked)
			{
				updatemail.Opacity = 1;
			}
			else { updatemail.Opacity = 0.45; }
		}
    }
}
