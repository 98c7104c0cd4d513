/*
 * Drives the running Form1 window through its named controls and checks what it produces. The
 * checks cover the on-screen preview, the rendered print page, the text shown for the moon age,
 * the saved ObsPoint.ini settings and the real print output. Every test starts through Open, which
 * fixes the working folder, the settings file and the date so that results can be repeated. Pixel
 * checks count sampled colours in bitmaps taken either from the preview control or from an
 * off-screen print. Printing tests answer the modal print dialog from a timer, then poll a PDF
 * output folder and the lpstat job list.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using SeizaHayamiMaker01;
using Xunit;

public class Form1Tests
{
	static readonly Color Background = Color.FromArgb(2, 3, 74);

	/// <summary>
	/// Runs from the test binary folder so that the relative ObsPoint.ini path resolves there.
	/// Deleting that file gives a fresh start unless keepIni is set. DoEvents lets the load and
	/// first paint run before the date is fixed to 2026-12-24, which makes the moon and planet
	/// results repeatable.
	/// </summary>
	static Form1 Open(bool keepIni = false)
	{
		Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
		if (!keepIni) File.Delete("ObsPoint.ini");
		var form = new Form1();
		form.Show();
		Application.DoEvents();
		Find<DateTimePicker>(form, "dateTimePicker1").Value = new DateTime(2026, 12, 24);
		return form;
	}

	/// <summary>
	/// Searches nested controls too and takes the first match. A missing name throws an index
	/// exception.
	/// </summary>
	static T Find<T>(Form form, string name) where T : Control
	{
		return (T)form.Controls.Find(name, true)[0];
	}

	/// <summary>
	/// Prints through a PreviewPrintController so the first page is captured as a bitmap and never
	/// reaches a printer.
	/// </summary>
	static Bitmap Render(Form1 form)
	{
		var document = Find<PrintPreviewControl>(form, "printPreviewControl1").Document;
		var controller = new PreviewPrintController();
		document.PrintController = controller;
		document.Print();
		return (Bitmap)controller.GetPreviewPageInfo()[0].Image;
	}

	/// <summary>
	/// DoEvents lets any pending repaint finish before the control is copied, so the capture shows
	/// the current state.
	/// </summary>
	static Bitmap Shown(Form1 form)
	{
		var preview = Find<PrintPreviewControl>(form, "printPreviewControl1");
		var shown = new Bitmap(preview.Width, preview.Height);
		Application.DoEvents();
		preview.DrawToBitmap(shown, new Rectangle(0, 0, shown.Width, shown.Height));
		return shown;
	}

	/// <summary>
	/// Only every second pixel in each direction is sampled, so counts are about a quarter of the
	/// true pixel count. Colours are compared by ARGB value, so a named colour matches any pixel
	/// with the same components.
	/// </summary>
	static int Count(Bitmap page, Color color)
	{
		int n = 0;
		for (int y = 0; y < page.Height; y += 2)
			for (int x = 0; x < page.Width; x += 2)
				if (page.GetPixel(x, y).ToArgb() == color.ToArgb()) n++;
		return n;
	}

	static double MoonAge(Form1 form)
	{
		Find<Button>(form, "button1").PerformClick();
		Shown(form);
		string text = Find<Label>(form, "label9").Text;
		// Keeps the label text from index 4 up to, but not including, the last character. The
		// invariant culture reads the decimal point.
		return double.Parse(text.Substring(4, text.Length - 5), CultureInfo.InvariantCulture);
	}

	static string[] Pdfs()
	{
		string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
		// Returns an empty list when the folder does not exist, so a count of zero is not a
		// failure in itself.
		return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
	}

	static int Jobs(string printer)
	{
		var lpstat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-W completed -o " + printer) { RedirectStandardOutput = true, UseShellExecute = false });
		// Counts the non-empty output lines, one for each completed job listed for that printer.
		return lpstat.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
	}

	static int PrintAndAnswer(Form1 form, bool accept, string printer = null)
	{
		int before = Pdfs().Length;
		// The timer ticks inside the message loop of the modal print dialog opened by button2. It
		// answers the first open form that has an AcceptButton and stops itself, so the dialog is
		// answered only once.
		var timer = new Timer { Interval = 500 };
		timer.Tick += (s, e) =>
		{
			foreach (Form open in Application.OpenForms)
			{
				if (open.AcceptButton == null) continue;
				timer.Stop();
				foreach (Control group in open.Controls)
					foreach (Control box in group.Controls)
						if (printer != null && box is ComboBox) ((ComboBox)box).SelectedItem = printer;
				((IButtonControl)(accept ? open.AcceptButton : open.CancelButton)).PerformClick();
				break;
			}
		};
		timer.Start();
		Find<Button>(form, "button2").PerformClick();
		// Polls for up to 160 × 250 ms = 40 s until two new PDFs appear. After a cancel the count
		// never rises, so the full wait runs.
		for (int i = 0; i < 160 && Pdfs().Length < before + 2; i++)
		{
			System.Threading.Thread.Sleep(250);
			Application.DoEvents();
		}
		form.Refresh();
		return Pdfs().Length - before;
	}

	[Fact]
	public void StartCreatesAnEmptyObsPointIniAndKeepsTheDefaultPlace()
	{
		using (var form = Open())
		{
			Assert.Equal(0, new FileInfo("ObsPoint.ini").Length);
			Assert.Equal("139.6953", Find<TextBox>(form, "textBox1").Text);
			Assert.Equal("35.6861", Find<TextBox>(form, "textBox2").Text);
		}
	}

	[Fact]
	public void Page1PreviewDrawsTheDiscInTheBackgroundColourOrWhiteForBlackOnWhite()
	{
		using (var form = Open())
		{
			// With the default settings, the sampled disc area must show the background colour in
			// more than 10000 samples.
			Assert.True(Count(Shown(form), Background) > 10000);
			Find<CheckBox>(form, "checkBox1").Checked = true;
			Find<Button>(form, "button1").PerformClick();
			Assert.Equal(0, Count(Shown(form), Background));
			Assert.Equal(Color.White.ToArgb(), Render(form).GetPixel(400, 300).ToArgb());
		}
	}

	[Fact]
	public void PlanetsEnableTheDateAndMoonAndTheMoonShowsItsAge()
	{
		using (var form = Open())
		{
			var planets = Find<CheckBox>(form, "checkBox3");
			var moon = Find<CheckBox>(form, "checkBox2");
			Assert.True(Count(Render(form), Color.Gray) < 10);
			planets.Checked = true;
			Shown(form);
			Assert.True(Find<DateTimePicker>(form, "dateTimePicker1").Enabled && moon.Enabled);
			Assert.True(Count(Render(form), Color.Gray) > 30);
			moon.Checked = true;
			Assert.InRange(MoonAge(form), 14.4, 15.0);
			Assert.True(Count(Render(form), Color.Yellow) > 20);
			Find<DateTimePicker>(form, "dateTimePicker1").Value = new DateTime(2026, 12, 9);
			double age = MoonAge(form);
			// The age is allowed to wrap at the end of the cycle, so both just after and just
			// before new moon pass.
			Assert.True(age < 1 || age > 28.5, "new moon: " + age);
			planets.Checked = false;
			Shown(form);
			Assert.False(Find<DateTimePicker>(form, "dateTimePicker1").Enabled || moon.Enabled);
		}
	}

	[Fact]
	public void Page2PreviewDrawsTheCaseWithItsHorizonWindow()
	{
		using (var form = Open())
		{
			Find<Button>(form, "button3").PerformClick();
			var page = Shown(form);
			Assert.True(Count(page, Color.Gold) > 300);
			Assert.Equal(0, Count(page, Background));
		}
	}

	[Fact]
	public void PrintSendsBothPagesToThePrinterAndCancelSendsNone()
	{
		using (var form = Open())
		{
			Find<Button>(form, "button1").PerformClick();
			Application.DoEvents();
			Assert.Equal(0, PrintAndAnswer(form, false));
			Assert.Equal(2, PrintAndAnswer(form, true));
			// The PDF2 printer is checked by its completed-job count from lpstat, not by counting
			// PDF files.
			int before = Jobs("PDF2");
			Assert.Equal(2, PrintAndAnswer(form, true, "PDF2"));
			Assert.Equal(before + 2, Jobs("PDF2"));
		}
	}

	[Fact]
	public void WholePageTogglesBetweenAutoZoomAndOneToOne()
	{
		using (var form = Open())
		{
			var preview = Find<PrintPreviewControl>(form, "printPreviewControl1");
			Find<CheckBox>(form, "checkBox6").Checked = true;
			Assert.True(preview.AutoZoom);
			Find<CheckBox>(form, "checkBox6").Checked = false;
			Assert.False(preview.AutoZoom);
			Assert.Equal(1d, preview.Zoom);
		}
	}

	[Fact]
	public void ACityFillsLongitudeAndLatitude()
	{
		using (var form = Open())
		{
			Find<ComboBox>(form, "comboBox1").SelectedIndex = 2;
			Assert.Equal("141.35", Find<TextBox>(form, "textBox1").Text);
			Assert.Equal("43.06666667", Find<TextBox>(form, "textBox2").Text);
		}
	}

	[Fact]
	public void RegisteredPlaceAndColourComeBackOnTheNextStart()
	{
		using (var form = Open())
		{
			Find<ComboBox>(form, "comboBox1").SelectedIndex = 2;
			Find<NumericUpDown>(form, "numericUpDown5").Value = 10;
			Find<NumericUpDown>(form, "numericUpDown7").Value = 0;
			Find<Button>(form, "button4").PerformClick();
		}
		using (var form = Open(true))
		{
			// The file is deleted as soon as the second form has loaded its values, so later tests
			// still start without saved settings.
			File.Delete("ObsPoint.ini");
			Assert.Equal("141.35", Find<TextBox>(form, "textBox1").Text);
			Assert.Equal("43.06666667", Find<TextBox>(form, "textBox2").Text);
			Assert.Equal("札幌(北海道)", Find<ComboBox>(form, "comboBox1").Text);
			Assert.Equal(10m, Find<NumericUpDown>(form, "numericUpDown5").Value);
			// numericUpDown6 is never set here, so 3 is the value it comes back with after the
			// restart.
			Assert.Equal(3m, Find<NumericUpDown>(form, "numericUpDown6").Value);
			Assert.Equal(0m, Find<NumericUpDown>(form, "numericUpDown7").Value);
		}
	}

	[Fact]
	public void SouthOfTheEquatorBothPagesRender()
	{
		using (var form = Open())
		{
			// A latitude south of the equator, with the extra options on, must still draw the disc
			// and the case page.
			Find<TextBox>(form, "textBox2").Text = "-33.9";
			Find<CheckBox>(form, "checkBox3").Checked = true;
			Find<CheckBox>(form, "checkBox4").Checked = true;
			Find<CheckBox>(form, "checkBox5").Checked = true;
			Assert.True(Count(Render(form), Background) > 10000);
			Find<Button>(form, "button3").PerformClick();
			Assert.True(Count(Render(form), Color.Gold) > 300);
		}
	}
}
