/*
 * A clickable MouseFreeBase label that joins the scoped commander on load. On click, it runs its
 * action and then moves focus to the commander or to an MFText input.
 */
using System.Windows;
using System.Windows.Controls;

namespace VelneDor.Controls
{
    public partial class MFLabel : MouseFreeBase
    {
        /// <summary>
        /// The defaults leave the right edge open: there is no right border, and only the left
        /// corners are rounded by 2.
        /// </summary>
        public static readonly DependencyProperty BorderThicknessProperty = DependencyProperty.Register("BorderThickness", typeof(Thickness), typeof(MFLabel), new UIPropertyMetadata(new Thickness(1, 1, 0, 1)));
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(MFLabel), new UIPropertyMetadata(new CornerRadius(2, 0, 0, 2)));

        public MFLabel()
        {
            // This is set before CustomBindings and InitializeComponent, so by default a label
            // does not send focus back to the commander.
            ReturnToCommander = false;
            CustomBindings();
            InitializeComponent();
        }

        public Thickness BorderThickness
        {
            get { return (Thickness)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        private void MFLabel_Loaded(object sender, RoutedEventArgs e)
        {
            if (AddToCommander) MouseFreeBase.ScopedCommander.AddMF(this); else OnPropertyChanged("AddToCommander");
        }

        public void Button_Click(object sender, RoutedEventArgs e)
        {
            // Unlike MFButton, the action runs without checking IsEnabled.
            DoClick(e);
            // A plain Button sender returns focus to the commander. The else branch expects the
            // sender to be an MFText, whose Input takes focus before Tab moves on.
            if ((ButtonIsPrimary && ReturnToCommander && MouseFreeBase.ScopedCommander.FromMe) || sender.GetType() == typeof(Button))
            {
                SelnerelWPFUtils.FocusCommander();
            }
            else if (ButtonIsPrimary && !ReturnToCommander)
            {
                (sender as MFText).Input.Focus();
                SelnerelWPFUtils.Tab();
            }
        }
    }
}
