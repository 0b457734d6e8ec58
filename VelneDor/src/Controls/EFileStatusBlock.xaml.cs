/*
 * Builds a status card for one e-file record row, choosing the title, labels, dates and a gradient
 * background from the row's ELFSTATST value. Accepted, Rejected and Awaiting Acknowledgement each
 * get their own layout, and any other status leaves the XAML defaults.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GardeRen;

namespace VelneDor.Controls
{
	/// <summary>
	/// Interaction logic for EFileStatusBlock.xaml
	/// </summary>
	public partial class EFileStatusBlock : UserControl
	{
		DataRow ELFRecord;
		public EFileStatusBlock(DataRow ELFRecord)
		{
			// The row is kept in a field. InitializeComponent must run before the named elements
			// below are touched, because it creates them.
			this.ELFRecord = ELFRecord;
			InitializeComponent();


			if (ELFRecord["ELFSTATST"].ToString() == "Accepted")
			{
				Title.Text = $"{ELFRecord["GOV_CODE"]} - Accepted";
				BlockBackground = Brushes.LightGreen.Color;
				TransDate.Text = ELFRecord["TRANSDATE"].ToString();
				AccRejDate.Text = ELFRecord["DATEACC"].ToString();
				SubID.Text = ELFRecord["SUB_ID"].ToString();
			}

			// Rejected reuses the accepted layout but relabels the date caption and takes DATEREJ
			// instead of DATEACC.
			if (ELFRecord["ELFSTATST"].ToString() == "Rejected")
			{
				Title.Text = $"{ELFRecord["GOV_CODE"]} - Rejected";
				AcceptanceReject.Text = "Rejection Date";
				BlockBackground = Brushes.LightPink.Color;
				TransDate.Text = ELFRecord["TRANSDATE"].ToString();
				AccRejDate.Text = ELFRecord["DATEREJ"].ToString();
				SubID.Text = ELFRecord["SUB_ID"].ToString();
			}

			if (ELFRecord["ELFSTATST"].ToString() == "Awaiting Acknowledgement")
			{
				Title.Text = $"{ELFRecord["GOV_CODE"]} - Awaiting Ack";
				// No acknowledgement exists yet, so the date caption, the date and the
				// acknowledgement view controls are hidden, and they keep their layout space.
				AcceptanceReject.Visibility = Visibility.Hidden;
				AccRejDate.Visibility = Visibility.Hidden;
				BlockBackground = (Color)ColorConverter.ConvertFromString("#FFFFFFA0");
				TransDate.Text = ELFRecord["TRANSDATE"].ToString();
				SubID.Text = ELFRecord["SUB_ID"].ToString();
				ViewAck.Visibility = Visibility.Hidden;
				ViewAckButton.Visibility = Visibility.Hidden;
			}
		}

		/// <summary>
		/// Write-only: each set replaces the border background with a new gradient that runs from
		/// the given colour at the start to white at the end.
		/// </summary>
		public Color BlockBackground
		{
			set
			{
				LinearGradientBrush lgb = new LinearGradientBrush();
				lgb.GradientStops.Add(new GradientStop(value, 0));
				lgb.GradientStops.Add(new GradientStop(Brushes.White.Color, 1));

				MainBorder.Background = lgb;
			}
		}

		private void Ack_Click(object sender, RoutedEventArgs e)
		{

		}
	}
}
