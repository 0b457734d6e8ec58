/*
 * A WPF user control whose properties pass a title, a description and a background brush straight
 * through to elements named in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VelneDor.Controls
{
    /// <summary>
    /// Interaction logic for TWTitle.xaml
    /// </summary>
    public partial class TWTitle : UserControl
    {
        public TWTitle()
        {
            // Must run first, since it creates Title, Description and TitleBorder, which every
            // property below uses.
            InitializeComponent();
        }

        public string myTitle
        {
            get
            {
                return Title.Content.ToString();
            }
            set
            {
                Title.Content = value;
            }
        }

        public string myDesc
        {
            get
            {
                return Description.Text;
            }
            set
            {
                Description.Text = value;
            }
        }

        /// <summary>
        /// Set-only: the brush goes straight onto the border's background and is not kept here.
        /// </summary>
        public SolidColorBrush RightBackground
        {
            set
            {
                TitleBorder.Background = value;
            }
        }

    }
}
