/*
 * Shows a route's number, end stops, color and working hours, along with its provider's name,
 * phone numbers and email, and lets the user recolor the route, call or send mail. Data arrives
 * through SetRouteInfo, which may run before or after the views are inflated: RefreshUI fills only
 * what is both known and inflated, and InitUI calls it again once the views exist. A color chosen
 * in the picker is written to the database, the route object and the hosting activity. Phone
 * numbers are split one per line, and when there are several a chooser reports the picked index
 * back through OnFinishSingleChoiceDialog.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.UIHelpers;

namespace TalteTor.Fragments
{
    public class RouteInfoFragment : Fragment, ISingleChoiceDialogListener
    {
        #region Views

        private View colorButton;
        private TextView routeNumberTextView;
        private TextView endStopATextView;
        private TextView endStopBTextView;
        private TextView providerTextView;
        private View providerLayout;
        private View phoneLayout;
        private View emailLayout;
        private View workingHoursLayout;
        private TextView phoneTextView;
        private TextView emailTextView;
        private TextView workingHoursTextView;
        private FloatingActionButton phoneButton;
        private FloatingActionButton emailButton;

        #endregion Views

        #region Fields

        /// <summary>
        /// Holds the lines of the provider's phone field from the last phone-button tap, so the
        /// chooser's index can be mapped back to a number.
        /// </summary>
        private string[] phoneNumbers;

        #endregion Fields

        #region Properties

        private Route Route { get; set; }
        private Provider Provider { get; set; }

        #endregion Properties

        #region Life Cycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Keeps this instance across configuration changes, so Route and Provider survive
            // while OnCreateView inflates fresh views and InitUI refills them.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.route_info_fragment, container, false);

            InitUI(view);

            return view;
        }

        private void InitUI(View view)
        {
            colorButton = view.FindViewById(Resource.Id.colorButton);
            colorButton.Click += ColorButton_Click;

            routeNumberTextView = (TextView)view.FindViewById(Resource.Id.routeNumber);
            endStopATextView = (TextView)view.FindViewById(Resource.Id.endStopA);
            endStopBTextView = (TextView)view.FindViewById(Resource.Id.endStopB);

            providerLayout = view.FindViewById(Resource.Id.providerLayout);
            providerTextView = (TextView)view.FindViewById(Resource.Id.provider);

            phoneLayout = view.FindViewById(Resource.Id.phoneLayout);
            phoneTextView = (TextView)view.FindViewById(Resource.Id.phone);
            phoneButton = (FloatingActionButton)view.FindViewById(Resource.Id.phoneButton);

            phoneButton.Click += PhoneButton_Click;

            emailLayout = view.FindViewById(Resource.Id.emailLayout);
            emailTextView = (TextView)view.FindViewById(Resource.Id.email);
            emailButton = (FloatingActionButton)view.FindViewById(Resource.Id.emailButton);

            emailButton.Click += EmailButton_Click;

            workingHoursLayout = view.FindViewById(Resource.Id.workingHoursLayout);
            workingHoursTextView = (TextView)view.FindViewById(Resource.Id.workingHours);

            RefreshUI();
        }

        private void RefreshUI()
        {
            // colorButton stays null until InitUI runs, so a route set earlier is only stored here
            // and drawn later; the provider block is guarded the same way by providerTextView.
            if (Route != null && colorButton != null)
            {
                ((GradientDrawable)colorButton.Background).SetColor((int)new Android.Graphics.Color(Route.Color));

                routeNumberTextView.Text = Route.Name;
                endStopATextView.Text = Route.StartStopName;
                endStopBTextView.Text = Route.EndStopName;

                colorButton.Visibility = ViewStates.Visible;

                // The working-hours row is only ever made visible here; an empty value leaves its
                // visibility as the layout defines it.
                if (!string.IsNullOrEmpty(Route.WorkingHours))
                {
                    workingHoursTextView.Text = Route.WorkingHours;

                    workingHoursLayout.Visibility = ViewStates.Visible;
                }
            }

            if (Provider != null && providerTextView != null)
            {
                providerTextView.Text = Provider.GetName(App.Language);
                providerLayout.Visibility = ViewStates.Visible;

                // Empty phone and email fields hide their rows, so switching to a provider without
                // them does not leave the previous provider's rows showing.
                if (string.IsNullOrEmpty(Provider.PhoneNumbers))
                {
                    phoneLayout.Visibility = ViewStates.Gone;
                }
                else
                {
                    phoneTextView.Text = Provider.PhoneNumbers;
                    phoneLayout.Visibility = ViewStates.Visible;
                }

                if (string.IsNullOrEmpty(Provider.Email))
                {
                    emailLayout.Visibility = ViewStates.Gone;
                }
                else
                {
                    emailTextView.Text = Provider.Email;
                    emailLayout.Visibility = ViewStates.Visible;
                }
            }
        }

        #endregion Life Cycle

        #region Public Methods

        /// <summary>
        /// Both objects are replaced together; a null provider leaves the provider rows as they
        /// were, because RefreshUI skips them.
        /// </summary>
        public void SetRouteInfo(Route route, Provider provider)
        {
            Route = route;
            Provider = provider;
            RefreshUI();
        }

        #endregion Public Methods

        #region Events

        private void EmailButton_Click(object sender, EventArgs e)
        {
            // Mail starts only when a provider with a non-empty address is set.
            if (Provider != null && !string.IsNullOrEmpty(Provider.Email))
            {
                ActivityHelper.InitiateMail(this.Activity, Provider.Email);
            }
        }

        private void PhoneButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (Provider != null && !string.IsNullOrEmpty(Provider.PhoneNumbers))
                {
                    // Splits one number per line and drops empty lines. For example, "111\n\n222"
                    // gives two numbers and opens the chooser, while "111\n" gives one number and
                    // dials it at once.
                    phoneNumbers = Provider.PhoneNumbers.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    if (phoneNumbers.Length > 0)
                    {
                        if (phoneNumbers.Length > 1)
                        {
                            DisplayPhoneNumberDialog();
                        }
                        else
                        {
                            ActivityHelper.InitiateCall(this.Activity, phoneNumbers[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App.Trace(ex.ToString());
            }
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            DisplayColorDialog();
        }

        #endregion Events

        #region Helpers

        private void DisplayColorDialog()
        {
            if (this.Route != null)
            {
                var customColorDialogFragment = new ColorPickerDialogFragment(this.Activity, ColorSwatch.Instance.Colors, new Android.Graphics.Color(Route.Color));
                customColorDialogFragment.Dismissed += ColorDialog_Dismissed;
                customColorDialogFragment.Show(this.Activity.SupportFragmentManager, "ColorPickerDialog");
            }
        }

        private void ColorDialog_Dismissed(object sender, DialogEventArgs args)
        {
            // ToArgb gives the int form stored on the route. If the picked color equals the
            // current one nothing happens, so closing the picker unchanged costs no database
            // write.
            var color = args.Color.ToArgb();
            if (this.Route != null && this.Route.Color != color)
            {
                // Saves to the database first, then updates the in-memory route, the swatch and
                // the host, which must be a RouteActivity for the cast to succeed.
                DatabaseRepository.Instance.UpdateRouteColor(Route.Id, color);
                Route.Color = color;

                ((GradientDrawable)colorButton.Background).SetColor((int)args.Color);

                ((RouteActivity)this.Activity).ChangeColor(args.Color);
            }
        }

        private void DisplayPhoneNumberDialog()
        {
            if (phoneNumbers != null && phoneNumbers.Length > 0)
            {
                // Dialog id 0 is passed back unchanged to OnFinishSingleChoiceDialog, which
                // ignores it and uses only the chosen index.
                var fragment = new SingleChoiceDialogFragment(0, Resource.String.phone_numbers, phoneNumbers, true, 0, this, this.Activity);
                fragment.Show(this.Activity.SupportFragmentManager, "PhoneNumberDialog");
            }
        }

        #endregion Helpers

        #region ISingleChoiceDialogListener

        public void OnFinishSingleChoiceDialog(int dialogId, int choice)
        {
            // The index refers to the phoneNumbers array captured when the dialog opened; an index
            // at or past its length is ignored.
            if (this.phoneNumbers != null && choice < this.phoneNumbers.Length)
            {
                ActivityHelper.InitiateCall(this.Activity, this.phoneNumbers[choice]);
            }
        }

        #endregion ISingleChoiceDialogListener
    }
}
