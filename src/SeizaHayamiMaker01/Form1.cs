/*
 * Builds a two-page printable planisphere and shows it in an on-form print preview.
 * printDocument1's handler draws the star disc: a background disc, optional constellation names
 * and lines from CSV files, and catalogue stars sized by magnitude and coloured by colour index.
 * It then adds optional Sun, planets and Moon for the picker date and a month/day ring.
 * printDocument2's handler draws the holder sheet: cut and fold rectangles, an hour scale, a
 * horizon curve computed from latitude, compass labels and title text. Both handlers read the
 * controls each time they run, so the preview and print buttons only pick a document and trigger a
 * repaint or a print. The place list fills the coordinate boxes, and the register button saves
 * them with the place text and background colour to a binary file that Form1_Load reads back in
 * the same field order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SeizaHayamiMaker01
{
	/// <summary>
	/// Holds every control and all drawing code; apart from control values, the only state kept
	/// between events is the three static place fields.
	/// </summary>
	public class Form1 : Form
	{
		/// <summary>
		/// Source for the star-disc page; the preview starts on it and printing sends it first.
		/// </summary>
		private PrintDocument printDocument1;
		private PrintPreviewControl printPreviewControl1;
		private Button button1;
		private Button button2;
		private CheckBox checkBox1;
		private TextBox textBox1;
		private NumericUpDown numericUpDown1;
		private TextBox textBox2;
		private Label label1;
		private Label label2;
		private NumericUpDown numericUpDown2;
		private Label label3;
		private Label label4;
		private NumericUpDown numericUpDown3;
		private Label label5;
		private DateTimePicker dateTimePicker1;
		private NumericUpDown numericUpDown4;
		private Label label6;
		private Label label7;
		private CheckBox checkBox2;
		private Label label8;
		private CheckBox checkBox3;
		private Label label9;
		private PrintDialog printDialog1;
		/// <summary>
		/// Source for the holder page, printed as a second job after printDocument1 with
		/// printDocument1's printer settings.
		/// </summary>
		private PrintDocument printDocument2;
		private Button button3;
		private CheckBox checkBox4;
		private CheckBox checkBox5;
		private Label label10;
		private ComboBox comboBox1;
		private Button button4;
		private Label label15;
		private Label label13;
		private Label label12;
		private Label label11;
		private NumericUpDown numericUpDown7;
		private NumericUpDown numericUpDown6;
		private NumericUpDown numericUpDown5;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private CheckBox checkBox6;
		/// <summary>
		/// Set together by comboBox1_SelectedIndexChanged from its place table; that handler copies
		/// logitude and Lat into the text boxes, and the print handlers parse the text boxes.
		/// </summary>
		private static double logitude;
		private static double Lat;
		private static double hight;
		private Container components = null;

		/// <summary>
		/// Only builds the controls; saved settings are applied later by Form1_Load when the Load
		/// event fires.
		/// </summary>
		public Form1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the component container only on an explicit dispose, not during finalization,
		/// then lets the base Form release its controls and window handle.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and wires the events for the buttons, the place list,
		/// the zoom box and Load. The planet check box's CheckedChanged is bound to button1_Click,
		/// so toggling it re-renders page 1, which then enables or disables the date picker and the
		/// Moon box. The decimal(int[]) arrays put the scale in the last element, where 65536 means
		/// one decimal place, so { 35, 0, 0, 65536 } is 3.5. Ranges: diameter 96–130 (default 120),
		/// time zone 0–23 (9), limit 1–6 (3.8), base 1.5–10 (3.5), RGB 0–255 (2, 3, 74).
		/// </summary>
		private void InitializeComponent()
		{
			this.printDocument1 = new PrintDocument();
			this.printPreviewControl1 = new PrintPreviewControl();
			this.button1 = new Button();
			this.button2 = new Button();
			this.checkBox1 = new CheckBox();
			this.textBox1 = new TextBox();
			this.numericUpDown1 = new NumericUpDown();
			this.textBox2 = new TextBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.numericUpDown2 = new NumericUpDown();
			this.label3 = new Label();
			this.label4 = new Label();
			this.numericUpDown3 = new NumericUpDown();
			this.label5 = new Label();
			this.dateTimePicker1 = new DateTimePicker();
			this.numericUpDown4 = new NumericUpDown();
			this.label6 = new Label();
			this.label7 = new Label();
			this.checkBox2 = new CheckBox();
			this.label8 = new Label();
			this.checkBox3 = new CheckBox();
			this.label9 = new Label();
			this.printDialog1 = new PrintDialog();
			this.printDocument2 = new PrintDocument();
			this.button3 = new Button();
			this.checkBox4 = new CheckBox();
			this.checkBox5 = new CheckBox();
			this.label10 = new Label();
			this.comboBox1 = new ComboBox();
			this.button4 = new Button();
			this.label15 = new Label();
			this.label13 = new Label();
			this.label12 = new Label();
			this.label11 = new Label();
			this.numericUpDown7 = new NumericUpDown();
			this.numericUpDown6 = new NumericUpDown();
			this.numericUpDown5 = new NumericUpDown();
			this.groupBox1 = new GroupBox();
			this.groupBox2 = new GroupBox();
			this.checkBox6 = new CheckBox();
			((ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((ISupportInitialize)(this.numericUpDown4)).BeginInit();
			((ISupportInitialize)(this.numericUpDown7)).BeginInit();
			((ISupportInitialize)(this.numericUpDown6)).BeginInit();
			((ISupportInitialize)(this.numericUpDown5)).BeginInit();
			this.SuspendLayout();
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage_1);
			// 
			// printPreviewControl1
			// 
			this.printPreviewControl1.AutoZoom = false;
			this.printPreviewControl1.Document = this.printDocument1;
			this.printPreviewControl1.Location = new Point(16, 16);
			this.printPreviewControl1.Name = "printPreviewControl1";
			this.printPreviewControl1.Size = new Size(600, 528);
			this.printPreviewControl1.TabIndex = 1;
			this.printPreviewControl1.Zoom = 1D;
			// 
			// button1
			// 
			this.button1.BackColor = Color.CornflowerBlue;
			this.button1.Location = new Point(800, 352);
			this.button1.Name = "button1";
			this.button1.Size = new Size(64, 40);
			this.button1.TabIndex = 2;
			this.button1.Text = "1ページ目プレビュー";
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.BackColor = Color.RoyalBlue;
			this.button2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.button2.Location = new Point(800, 464);
			this.button2.Name = "button2";
			this.button2.Size = new Size(64, 32);
			this.button2.TabIndex = 3;
			this.button2.Text = "印刷";
			this.button2.Click += new EventHandler(this.button2_Click);
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new Point(648, 152);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new Size(72, 32);
			this.checkBox1.TabIndex = 4;
			this.checkBox1.Text = "白地に黒";
			// 
			// textBox1
			// 
			this.textBox1.Location = new Point(680, 40);
			this.textBox1.Name = "textBox1";
			this.textBox1.RightToLeft = RightToLeft.No;
			this.textBox1.Size = new Size(56, 19);
			this.textBox1.TabIndex = 6;
			this.textBox1.Text = "139.6953";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.DecimalPlaces = 1;
			this.numericUpDown1.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numericUpDown1.Location = new Point(768, 296);
			this.numericUpDown1.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDown1.Minimum = new decimal(new int[] { 15, 0, 0, 65536 });
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new Size(40, 19);
			this.numericUpDown1.TabIndex = 7;
			this.numericUpDown1.TextAlign = HorizontalAlignment.Right;
			this.numericUpDown1.Value = new decimal(new int[] { 35, 0, 0, 65536 });
			// 
			// textBox2
			// 
			this.textBox2.Location = new Point(680, 64);
			this.textBox2.Name = "textBox2";
			this.textBox2.RightToLeft = RightToLeft.No;
			this.textBox2.Size = new Size(56, 19);
			this.textBox2.TabIndex = 8;
			this.textBox2.Text = "35.6861";
			// 
			// label1
			// 
			this.label1.Location = new Point(648, 40);
			this.label1.Name = "label1";
			this.label1.Size = new Size(32, 23);
			this.label1.TabIndex = 9;
			this.label1.Text = "東経";
			// 
			// label2
			// 
			this.label2.Location = new Point(648, 64);
			this.label2.Name = "label2";
			this.label2.Size = new Size(32, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "北緯";
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new Point(680, 88);
			this.numericUpDown2.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new Size(40, 19);
			this.numericUpDown2.TabIndex = 11;
			this.numericUpDown2.TextAlign = HorizontalAlignment.Right;
			this.numericUpDown2.Value = new decimal(new int[] { 9, 0, 0, 0 });
			// 
			// label3
			// 
			this.label3.Location = new Point(648, 88);
			this.label3.Name = "label3";
			this.label3.Size = new Size(32, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "時差";
			// 
			// label4
			// 
			this.label4.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.label4.Location = new Point(808, 288);
			this.label4.Name = "label4";
			this.label4.Size = new Size(64, 32);
			this.label4.TabIndex = 13;
			this.label4.Text = "等級を誇張表示するためのパラメータ";
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Location = new Point(768, 160);
			this.numericUpDown3.Maximum = new decimal(new int[] { 130, 0, 0, 0 });
			this.numericUpDown3.Minimum = new decimal(new int[] { 96, 0, 0, 0 });
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new Size(48, 19);
			this.numericUpDown3.TabIndex = 14;
			this.numericUpDown3.TextAlign = HorizontalAlignment.Right;
			this.numericUpDown3.Value = new decimal(new int[] { 120, 0, 0, 0 });
			// 
			// label5
			// 
			this.label5.Location = new Point(736, 160);
			this.label5.Name = "label5";
			this.label5.Size = new Size(32, 23);
			this.label5.TabIndex = 15;
			this.label5.Text = "直径";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Enabled = false;
			this.dateTimePicker1.Location = new Point(648, 248);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new Size(112, 19);
			this.dateTimePicker1.TabIndex = 16;
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.DecimalPlaces = 1;
			this.numericUpDown4.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numericUpDown4.Location = new Point(648, 296);
			this.numericUpDown4.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
			this.numericUpDown4.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new Size(40, 19);
			this.numericUpDown4.TabIndex = 18;
			this.numericUpDown4.TextAlign = HorizontalAlignment.Right;
			this.numericUpDown4.Value = new decimal(new int[] { 38, 0, 0, 65536 });
			// 
			// label6
			// 
			this.label6.Location = new Point(688, 296);
			this.label6.Name = "label6";
			this.label6.Size = new Size(72, 23);
			this.label6.TabIndex = 19;
			this.label6.Text = "等星まで描く";
			// 
			// label7
			// 
			this.label7.Location = new Point(760, 248);
			this.label7.Name = "label7";
			this.label7.Size = new Size(96, 23);
			this.label7.TabIndex = 20;
			this.label7.Text = "の惑星と月と太陽";
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new Point(648, 216);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new Size(72, 24);
			this.checkBox2.TabIndex = 21;
			this.checkBox2.Text = "月を描く";
			// 
			// label8
			// 
			this.label8.Location = new Point(816, 160);
			this.label8.Name = "label8";
			this.label8.Size = new Size(24, 16);
			this.label8.TabIndex = 22;
			this.label8.Text = "mm";
			// 
			// checkBox3
			// 
			this.checkBox3.Location = new Point(648, 192);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new Size(80, 24);
			this.checkBox3.TabIndex = 23;
			this.checkBox3.Text = "惑星を描く";
			this.checkBox3.CheckedChanged += new EventHandler(this.button1_Click);
			// 
			// label9
			// 
			this.label9.Location = new Point(656, 272);
			this.label9.Name = "label9";
			this.label9.Size = new Size(80, 24);
			this.label9.TabIndex = 24;
			this.label9.Text = "月齢";
			// 
			// printDocument2
			// 
			this.printDocument2.PrintPage += new PrintPageEventHandler(this.printDocument2_PrintPage);
			// 
			// button3
			// 
			this.button3.BackColor = Color.CornflowerBlue;
			this.button3.Location = new Point(800, 408);
			this.button3.Name = "button3";
			this.button3.Size = new Size(64, 40);
			this.button3.TabIndex = 25;
			this.button3.Text = "2ページ目プレビュー";
			this.button3.Click += new EventHandler(this.button3_Click);
			// 
			// checkBox4
			// 
			this.checkBox4.Location = new Point(736, 192);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.TabIndex = 26;
			this.checkBox4.Text = "星座線を描く";
			// 
			// checkBox5
			// 
			this.checkBox5.Location = new Point(736, 216);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.Size = new Size(128, 24);
			this.checkBox5.TabIndex = 27;
			this.checkBox5.Text = "星座名と星名を描く";
			// 
			// label10
			// 
			this.label10.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.label10.ForeColor = Color.RoyalBlue;
			this.label10.Location = new Point(656, 536);
			this.label10.Name = "label10";
			this.label10.Size = new Size(232, 24);
			this.label10.TabIndex = 28;
			this.label10.Text = "惑星描画機能付き星座早見盤メーカー\u3000Programmed and Copyrighted S.Hoshino, May 2009";
			// 
			// comboBox1
			// 
			this.comboBox1.Items.AddRange(new object[] {
				"稚内(北海道)",
				"旭川(北海道)",
				"札幌(北海道)",
				"根室(北海道)",
				"釧路(北海道)",
				"帯広(北海道)",
				"室蘭(北海道)",
				"函館(北海道)",
				"青森(青森県)",
				"八戸(青森県)",
				"秋田(秋田県)",
				"盛岡(岩手県)",
				"一関(岩手県)",
				"釜石(岩手県)",
				"山形(山形県)",
				"酒田(山形県)",
				"仙台(宮城県)",
				"福島(福島県)",
				"いわき(福島県)",
				"新潟(新潟県)",
				"佐渡(新潟県)",
				"富山(富山県)",
				"金沢(石川県)",
				"福井(福井県)",
				"宇都宮(栃木県)",
				"館林(群馬県)",
				"前橋(群馬県)",
				"高崎(群馬県)",
				"水戸(茨城県)",
				"日立(茨城県)",
				"さいたま(埼玉県)",
				"千葉(千葉県)",
				"館山(千葉県)",
				"銚子(千葉県)",
				"東京(北の丸・東京都)",
				"八王子(多摩・東京都)",
				"大島(伊豆大島・東京都)",
				"父島(小笠原・東京都)",
				"母島(小笠原・東京都)",
				"横浜(神奈川県)",
				"藤沢(神奈川県)",
				"平塚(神奈川県)",
				"静岡(静岡県)",
				"富士(静岡県)",
				"浜松(静岡県)",
				"富士山頂",
				"甲府(山梨県)",
				"長野(長野県)",
				"松本(長野県)",
				"岐阜(岐阜県)",
				"名古屋(愛知県)",
				"大津(滋賀県)",
				"京都(京都府)",
				"舞鶴(京都府)",
				"津(三重県)",
				"和歌山(和歌山県)",
				"大阪(大阪府)",
				"奈良(奈良県)",
				"神戸(兵庫県)",
				"姫路(兵庫県)",
				"岡山(岡山県)",
				"広島(広島県)",
				"山口(山口県)",
				"萩(山口県)",
				"鳥取(鳥取県)",
				"松江(島根県)",
				"高松(香川県)",
				"松山(愛媛県)",
				"徳島(徳島県)",
				"高知(高知県)",
				"北九州(福岡県)",
				"福岡(福岡県)",
				"宗像(福岡県)",
				"佐賀(佐賀県)",
				"大分(大分県)",
				"熊本(熊本県)",
				"長崎(長崎県)",
				"宮崎(宮崎県)",
				"延岡(宮崎県)",
				"鹿児島(鹿児島県)",
				"奄美(鹿児島県)",
				"那覇(沖縄県)",
				"石垣(沖縄県)"});
			this.comboBox1.Location = new Point(680, 112);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new Size(176, 20);
			this.comboBox1.TabIndex = 29;
			this.comboBox1.Text = "地名を選んでください";
			this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// button4
			// 
			this.button4.Location = new Point(752, 48);
			this.button4.Name = "button4";
			this.button4.Size = new Size(104, 40);
			this.button4.TabIndex = 30;
			this.button4.Text = "この地点を初期値として登録します";
			this.button4.Click += new EventHandler(this.button4_Click);
			// 
			// label15
			// 
			this.label15.Location = new Point(648, 432);
			this.label15.Name = "label15";
			this.label15.Size = new Size(112, 16);
			this.label15.TabIndex = 44;
			this.label15.Text = "(デフォルト= 2, 3, 74)";
			this.label15.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label13
			// 
			this.label13.Location = new Point(656, 408);
			this.label13.Name = "label13";
			this.label13.Size = new Size(24, 16);
			this.label13.TabIndex = 42;
			this.label13.Text = "B";
			this.label13.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label12
			// 
			this.label12.Location = new Point(656, 384);
			this.label12.Name = "label12";
			this.label12.Size = new Size(24, 16);
			this.label12.TabIndex = 41;
			this.label12.Text = "G";
			this.label12.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.Location = new Point(656, 360);
			this.label11.Name = "label11";
			this.label11.Size = new Size(24, 16);
			this.label11.TabIndex = 40;
			this.label11.Text = "R";
			this.label11.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// numericUpDown7
			// 
			this.numericUpDown7.Location = new Point(680, 408);
			this.numericUpDown7.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.numericUpDown7.Name = "numericUpDown7";
			this.numericUpDown7.Size = new Size(48, 19);
			this.numericUpDown7.TabIndex = 39;
			this.numericUpDown7.TextAlign = HorizontalAlignment.Right;
			this.numericUpDown7.Value = new decimal(new int[] { 74, 0, 0, 0 });
			// 
			// numericUpDown6
			// 
			this.numericUpDown6.Location = new Point(680, 384);
			this.numericUpDown6.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.numericUpDown6.Name = "numericUpDown6";
			this.numericUpDown6.Size = new Size(48, 19);
			this.numericUpDown6.TabIndex = 38;
			this.numericUpDown6.TextAlign = HorizontalAlignment.Right;
			this.numericUpDown6.Value = new decimal(new int[] { 3, 0, 0, 0 });
			// 
			// numericUpDown5
			// 
			this.numericUpDown5.Location = new Point(680, 360);
			this.numericUpDown5.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.Size = new Size(48, 19);
			this.numericUpDown5.TabIndex = 37;
			this.numericUpDown5.TextAlign = HorizontalAlignment.Right;
			this.numericUpDown5.Value = new decimal(new int[] { 2, 0, 0, 0 });
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new Point(632, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(248, 120);
			this.groupBox1.TabIndex = 45;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "入力してください";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new Point(632, 344);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(136, 112);
			this.groupBox2.TabIndex = 46;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "背景の色(0,0,0が黒)";
			// 
			// checkBox6
			// 
			this.checkBox6.Location = new Point(640, 472);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Size = new Size(128, 24);
			this.checkBox6.TabIndex = 47;
			this.checkBox6.Text = "ページ全体を表示";
			this.checkBox6.CheckedChanged += new EventHandler(this.checkBox6_CheckedChanged);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new Size(5, 12);
			this.ClientSize = new Size(892, 566);
			this.Controls.Add(this.checkBox6);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.numericUpDown7);
			this.Controls.Add(this.numericUpDown6);
			this.Controls.Add(this.numericUpDown5);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.checkBox5);
			this.Controls.Add(this.checkBox4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.checkBox3);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.numericUpDown4);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.numericUpDown3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.printPreviewControl1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "SeizaHayamiMaker1.4";
			this.Load += new EventHandler(this.Form1_Load);
			((ISupportInitialize)(this.numericUpDown1)).EndInit();
			((ISupportInitialize)(this.numericUpDown2)).EndInit();
			((ISupportInitialize)(this.numericUpDown3)).EndInit();
			((ISupportInitialize)(this.numericUpDown4)).EndInit();
			((ISupportInitialize)(this.numericUpDown7)).EndInit();
			((ISupportInitialize)(this.numericUpDown6)).EndInit();
			((ISupportInitialize)(this.numericUpDown5)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// WinForms needs a single-threaded apartment for common dialogs such as the print dialog.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			// Runs the message loop until the form closes.
			Application.Run(new Form1());
		}

		/// <summary>
		/// Also fires when the planet box changes. Reassigning Document and calling
		/// InvalidatePreview makes the preview rerun printDocument1's PrintPage handler under a
		/// preview controller, so the page shows the current control values.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			printPreviewControl1.Document = printDocument1;
			printPreviewControl1.InvalidatePreview();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// With the document attached, the dialog edits printDocument1.PrinterSettings
			// directly.
			printDialog1.Document = printDocument1;
			DialogResult result = printDialog1.ShowDialog();
			if (result == DialogResult.OK)
			{
				// StandardPrintController prints without the per-page status dialog of the default
				// controller, and its IsPreview is false, so page 1's parse-error message box can
				// appear.
				printDocument1.PrintController = new StandardPrintController();
				printDocument2.PrintController = new StandardPrintController();
				// Shares one PrinterSettings object, so page 2 goes to the printer and options
				// chosen in the dialog.
				printDocument2.PrinterSettings = printDocument1.PrinterSettings;
				// Two separate jobs, disc first and holder second; each Print call runs its
				// PrintPage handler before returning.
				printDocument1.Print();
				printDocument2.Print();
			}
		}

		/// <summary>
		/// Draws the star-disc page. Every sky layer uses a polar projection around page point
		/// (400, 400): declination dec and right ascension ra (degrees) map to radius (90 − dec) ×
		/// scale × factor at angle ra, where scale is the diameter in millimetres and factor =
		/// latitude² × 1.96e-6 + 0.01. For latitude 35.6861 and 120 mm, factor ≈ 0.012496 and the
		/// celestial equator lies about 90 × 120 × 0.012496 ≈ 135 units out. The layers are drawn
		/// in this order: names, lines, stars, bodies, ring. Later layers paint over earlier ones.
		/// </summary>
		private void printDocument1_PrintPage_1(object sender, PrintPageEventArgs e)
		{
			int angle;
			double latitude, longitude, timeZone, magnitudeOffset, rightAscension, ra, dec, colorIndex, magnitude, limitMagnitude, logBase, minDeclination, scale;
			double year, month, day, julianDate, distance, sunRadius, sunParallax, centuries, dayNumber, moonDistance, moonRadius, moonParallax, moonAge, x, y;
			float centerX, centerY;
			int flag = 0;

			// Runs on every render, so the date picker and Moon box follow the planet box as soon
			// as page 1 is redrawn.
			if (checkBox3.Checked)
			{
				dateTimePicker1.Enabled = true;
				checkBox2.Enabled = true;
			}
			else
			{
				dateTimePicker1.Enabled = false;
				checkBox2.Enabled = false;
			}

			double moonRotation, moonElongation, moonSize, phaseRatio, theta, px, py, qx, qy;
			int alpha, red, green, blue, diameterX, diameterY, starSize, diameter, backRed, backGreen, backBlue;
			double horizon, ra1, dec1, ra2, dec2, x2, y2, kind, factor;
			string name, ringMonth, ringDay;

			// The caption font and both bitmaps are disposed at the end of the method. The bitmaps
			// are read from the current working directory, and the Bitmap constructor throws if a
			// file is missing.
			Font captionFont = new Font("MS 丸ゴシック", 12f, FontStyle.Bold);
			Rectangle margin = e.MarginBounds;
			Bitmap caseImage = new Bitmap("caseS.bmp");
			Bitmap completeImage = new Bitmap("completeS.bmp");
			// Both pictures sit 200 units above the bottom margin: the case picture 350 units in
			// from the right margin and the finished-disc picture at the left margin. Their
			// captions sit 30 units higher.
			e.Graphics.DrawImage(caseImage, margin.Right - 350, margin.Bottom - 200);
			e.Graphics.DrawImage(completeImage, margin.Left, margin.Bottom - 200);
			e.Graphics.DrawString("完成図", captionFont, Brushes.Black, (float)margin.Left, (float)(margin.Bottom - 230));
			e.Graphics.DrawString("グレーの部分を切り抜き、青い線に沿って裏側へ折る", captionFont, Brushes.Black, (float)(margin.Right - 350), (float)(margin.Bottom - 230));

			Brush backBrush;
			StreamReader nameReader;
			Font nameFont;
			string[] nameFields;
			Brush greenBrush, magentaBrush, blueBrush;
			StreamReader lineReader;
			string[] lineFields;
			Pen linePen;
			StreamReader starReader;
			string[] starFields;
			Brush starBrush, labelBrush;
			Font labelFont;
			Brush sunBrush, mercuryBrush, venusBrush, marsBrush, jupiterBrush, saturnBrush;
			Pen shadowPen;
			SolidBrush moonBrush;
			Font ringFont;
			int serial;

			// The picker is read even while disabled; the Julian date derived from it is used only
			// by the Sun, planet and Moon section.
			DateTime date = dateTimePicker1.Value;
			year = date.Year;
			month = date.Month;
			day = date.Day;
			timeZone = Convert.ToDouble(numericUpDown2.Value);
			julianDate = User.Astlib.JulianDate(year, month, day);
			centerX = 400f;
			centerY = 400f;
			// Used to shift catalogue magnitudes so the brightest stars become small positive
			// numbers that the logarithm in Star_Brush_Radius_Log can take; see the star loop.
			magnitudeOffset = -1.44;
			// double.TryParse uses the current culture. On failure the message box is skipped
			// while previewing, and Cancel stops the page either way.
			if (!double.TryParse(textBox1.Text, out longitude) || !double.TryParse(textBox2.Text, out latitude))
			{
				if (!printDocument1.PrintController.IsPreview) MessageBox.Show("東経と北緯は数値で入力してください");
				e.Cancel = true;
				return;
			}
			// Converts millimetres to printer page units of a hundredth of an inch (about 0.254 mm
			// each): 120 / 0.2537 = 472.99, rounded to 473.
			diameter = Convert.ToInt32(numericUpDown3.Value);
			diameter = Convert.ToInt32(diameter / 0.2537);
			diameterY = diameter;
			diameterX = diameterY;
			// Radial shrink that grows with latitude: 0.01 at the equator, about 0.0125 at 35.7°
			// and about 0.0259 at 90°.
			factor = latitude * latitude * 1.96e-06 + 0.01;

			// The sky turns by the zone meridian (15° per hour of numericUpDown2) minus the
			// longitude. Zone 9 and 139.6953 give 135 − 139.6953 = −4.6953°.
			e.Graphics.ResetTransform();
			e.Graphics.TranslateTransform(centerX, centerY);
			e.Graphics.RotateTransform((float)(timeZone * 15d - longitude));
			backRed = Convert.ToInt16(numericUpDown5.Value);
			backGreen = Convert.ToInt16(numericUpDown6.Value);
			backBlue = Convert.ToInt16(numericUpDown7.Value);
			// Alpha 255 makes the disc opaque; the channels come straight from the 0–255 up-downs.
			backBrush = new SolidBrush(Color.FromArgb(255, backRed, backGreen, backBlue));
			// The disc is 53 units narrower than the full diameter: 473 − 53 = 420, spanning −210
			// to 210. Page 2 draws a green circle of the same size.
			e.Graphics.FillEllipse(backBrush, -(diameterX - 53) / 2, -(diameterY - 53) / 2, diameterX - 53, diameterY - 53);

			// White mode clears the whole page, wiping the pictures and the dark disc drawn above.
			// It then redraws the pictures at fixed offsets from the page centre instead of from
			// the margins.
			if (checkBox1.Checked)
			{
				e.Graphics.ResetTransform();
				e.Graphics.TranslateTransform(centerX, centerY);
				e.Graphics.Clear(Color.White);
				e.Graphics.DrawImage(caseImage, -20, 470);
				e.Graphics.DrawImage(completeImage, -290, 470);
				e.Graphics.DrawString("完成図", captionFont, Brushes.Black, -290f, 440f);
				e.Graphics.DrawString("グレーの部分を切り抜き、青い線に沿って裏側へ折る", captionFont, Brushes.Black, -20f, 440f);
			}

			// Cut-line outline, drawn after the optional clear so it appears in both modes.
			e.Graphics.DrawEllipse(new Pen(Color.Blue, 2f), -(diameterX - 53) / 2, -(diameterY - 53) / 2, diameterX - 53, diameterY - 53);

			// Southern limit of stars that ever rise; latitude 35.6861 gives −54.3139. South of
			// the equator the limit becomes −(90 + latitude), so −30 gives −60. The star loop then
			// negates each declination, so this keeps stars whose catalogue declination is below
			// 60°.
			minDeclination = latitude - 90d;
			if (latitude < 0d)
			{
				minDeclination = -(90d + latitude);
				e.Graphics.RotateTransform(180f);
			}

			// logBase sets how fill size follows magnitude and limitMagnitude is the faintest
			// magnitude drawn. scale is the raw millimetre value, not the converted diameter.
			logBase = Convert.ToDouble(numericUpDown1.Value);
			limitMagnitude = Convert.ToDouble(numericUpDown4.Value);
			scale = Convert.ToDouble(numericUpDown3.Value);
			char[] separator;

			// constellation and star names
			if (checkBox5.Checked)
			{
				nameReader = new StreamReader("Seizaname.csv", Encoding.GetEncoding("Shift_JIS"));
				nameFont = new Font("MS ゴシック", 9f, FontStyle.Regular);
				HorizonParameter(latitude, out horizon);
				factor = latitude * latitude * 1.96e-06 + 0.01;
				while (nameReader.Peek() != -1)
				{
					string line = nameReader.ReadLine();
					separator = new char[] { ',' };
					nameFields = line.Split(separator);
					name = Convert.ToString(nameFields[0]);
					ra = Convert.ToDouble(nameFields[1]);
					dec = Convert.ToDouble(nameFields[2]);
					kind = Convert.ToDouble(nameFields[3]);
					flag = Convert.ToInt16(nameFields[4]);
					// Only rows flagged 1 that can rise at this latitude get a label.
					if (flag == 1 && dec > minDeclination)
					{
						x = (90d - dec) * scale * User.Math2.cosd(ra);
						y = (90d - dec) * scale * User.Math2.sind(ra);
						x *= factor;
						y *= factor;
						greenBrush = new SolidBrush(Color.SeaGreen);
						magentaBrush = new SolidBrush(Color.DarkMagenta);
						blueBrush = new SolidBrush(Color.CornflowerBlue);
						// Text is turned to ra − 94°, rounded to an integer, which sets the label
						// nearly perpendicular to the radius through its position.
						angle = Convert.ToInt32(ra - 94d);
						e.Graphics.ResetTransform();
						e.Graphics.TranslateTransform(centerX, centerY);
						e.Graphics.TranslateTransform((float)x, (float)y);
						e.Graphics.RotateTransform((float)angle);
						// Kinds 0, 1 and 2 draw in green, magenta and blue; any other kind draws
						// nothing, though its brushes are still created and disposed.
						if (kind == 0d)
						{
							e.Graphics.DrawString(name, nameFont, greenBrush, 0f, 0f);
						}
						if (kind == 1d)
						{
							e.Graphics.DrawString(name, nameFont, magentaBrush, 0f, 0f);
						}
						if (kind == 2d)
						{
							e.Graphics.DrawString(name, nameFont, blueBrush, 0f, 0f);
						}
						greenBrush.Dispose(); magentaBrush.Dispose(); blueBrush.Dispose();
					}
				}
				nameReader.Close();
				nameFont.Dispose();
			}

			// constellation lines
			if (checkBox4.Checked)
			{
				// Re-applies the sky rotation because the name loop leaves a per-label transform
				// behind.
				e.Graphics.ResetTransform();
				e.Graphics.TranslateTransform(centerX, centerY);
				e.Graphics.RotateTransform((float)(timeZone * 15d - longitude));
				lineReader = File.OpenText("Seizasen.csv");
				HorizonParameter(latitude, out horizon);
				factor = latitude * latitude * 1.96e-06 + 0.01;
				while (lineReader.Peek() != -1)
				{
					string line = lineReader.ReadLine();
					separator = new char[] { ',' };
					lineFields = line.Split(separator);
					// Columns 3–4 and 7–8 are the two end points, column 9 picks the colour and
					// column 10 must be 1. No declination limit is applied to lines.
					ra1 = Convert.ToDouble(lineFields[3]);
					dec1 = Convert.ToDouble(lineFields[4]);
					ra2 = Convert.ToDouble(lineFields[7]);
					dec2 = Convert.ToDouble(lineFields[8]);
					kind = Convert.ToDouble(lineFields[9]);
					flag = Convert.ToInt32(lineFields[10]);
					if (flag == 1)
					{
						// End points are rounded before factor is applied, so each is snapped to
						// whole unscaled units; with factor 0.0125 one unscaled unit is 0.0125
						// page units.
						x = Math.Round((90d - dec1) * scale * User.Math2.cosd(ra1));
						y = Math.Round((90d - dec1) * scale * User.Math2.sind(ra1));
						x2 = Math.Round((90d - dec2) * scale * User.Math2.cosd(ra2));
						y2 = Math.Round((90d - dec2) * scale * User.Math2.sind(ra2));
						x *= factor;
						y *= factor;
						x2 *= factor;
						y2 *= factor;
						linePen = new Pen(Color.LimeGreen, 1f);
						// Kind 0 lines are hot pink, all others lime green.
						if (kind == 0d)
						{
							linePen.Color = Color.HotPink;
						}
						e.Graphics.DrawLine(linePen, (int)x, (int)y, (int)x2, (int)y2);
						linePen.Dispose();
					}
				}
				lineReader.Close();
			}

			// stars
			e.Graphics.ResetTransform();
			// Stars always use the rotated frame, whatever the earlier layers left in the
			// transform.
			e.Graphics.TranslateTransform(centerX, centerY);
			e.Graphics.RotateTransform((float)(timeZone * 15d - longitude));
			// Columns 0–3 hold right ascension, declination, colour index and magnitude.
			starReader = File.OpenText("HipparcosMain60.csv");
			factor = latitude * latitude * 1.96e-06 + 0.01;
			while (starReader.Peek() != -1)
			{
				string line = starReader.ReadLine();
				separator = new char[] { ',' };
				starFields = line.Split(separator);
				ra = Convert.ToDouble(starFields[0]);
				dec = Convert.ToDouble(starFields[1]);
				magnitude = Convert.ToDouble(starFields[3]);
				// Net shift of +1.45 with magnitudeOffset −1.44: magnitude −1.44 becomes 0.01 and
				// 3.7 becomes 5.15.
				magnitude = magnitude - magnitudeOffset + 0.01;
				colorIndex = Convert.ToDouble(starFields[2]);
				// Southern sites mirror the sky: the negated declination is tested against the
				// southern limit, and 360 − ra reverses the direction of right ascension.
				if (latitude < 0d)
				{
					dec = -dec;
					ra = 360d - ra;
				}
				// Undoing the shift leaves m + 0.02 ≤ limit. With limit 3.8, a 3.7 star is drawn
				// and a 3.79 star is not.
				if (dec > minDeclination && magnitude + magnitudeOffset + 0.01 <= limitMagnitude)
				{
					// Size comes from the shifted magnitude; Star_Brush_Radius_Log traces sample
					// values.
					Star_Brush_Radius_Log(magnitude, logBase, out starSize, out alpha);
					// In white mode every star is black.
					if (!checkBox1.Checked)
					{
						Star_Color(colorIndex, out red, out green, out blue);
					}
					else
					{
						red = 0;
						green = 0;
						blue = 0;
					}
					x = (90d - dec) * scale * User.Math2.cosd(ra);
					y = (90d - dec) * scale * User.Math2.sind(ra);
					// starSize / 4 is integer division, and the offset comes before the multiply
					// by factor, so it shrinks along with the coordinates.
					x = x - starSize / 4 - 2d;
					y = y - starSize / 4 - 2d;
					x *= factor;
					y *= factor;
					starBrush = new SolidBrush(Color.FromArgb(alpha, red, green, blue));
					// The rectangle runs from x − s/2 to x + s/2 for either sign of s = starSize.
					e.Graphics.FillEllipse(starBrush, (int)(x - starSize / 2), (int)(y - starSize / 2), starSize, starSize);
					starBrush.Dispose();
				}
			}
			starReader.Close();

			// sun, planets and moon
			if (checkBox3.Checked)
			{
				// Each body's right ascension from Astlib is multiplied by 15 before projection.
				labelBrush = new SolidBrush(Color.Gray);
				labelFont = new Font("MS 丸ゴシック", 9f, FontStyle.Bold);

				// Each body repeats one pattern. Get its coordinates and skip it if it never
				// rises. Take a colour from a fixed colour index (black in white mode) and a size
				// from a fixed value. Project, shift and fill it, draw the label turned to ra −
				// 90°, then restore the rotated frame.
				User.Astlib.sun_equ_coordinates(julianDate, out rightAscension, out dec, out distance, out sunRadius, out sunParallax);
				ra = rightAscension * 15d;
				if (dec > minDeclination)
				{
					if (!checkBox1.Checked)
					{
						Star_Color(0.2, out red, out green, out blue);
					}
					else
					{
						red = 0;
						green = 0;
						blue = 0;
					}
					// 0.8 is passed as an already shifted magnitude, so it goes straight into the
					// logarithm.
					Star_Brush_Radius_Log(0.8, logBase, out starSize, out alpha);
					x = (90d - dec) * scale * User.Math2.cosd(ra);
					y = (90d - dec) * scale * User.Math2.sind(ra);
					x = x - starSize / 4 - 2d;
					y = y - starSize / 4 - 2d;
					factor = latitude * latitude * 1.96e-06 + 0.01;
					x *= factor;
					y *= factor;
					// After scaling, bodies get a second quarter-size shift, and the fill is
					// offset a further 6 units.
					x -= starSize / 4;
					y -= starSize / 4;
					sunBrush = new SolidBrush(Color.FromArgb(alpha, red, green, blue));
					e.Graphics.FillEllipse(sunBrush, (int)(x - 6d), (int)(y - 6d), starSize, starSize);
					// Label drawing moves and turns the frame, so the three lines after it restore
					// the centre and the sky rotation.
					e.Graphics.TranslateTransform((float)x, (float)y);
					e.Graphics.RotateTransform((float)User.Math2.deg360(ra - 90d));
					e.Graphics.DrawString("太陽", labelFont, labelBrush, 0f, 0f);
					e.Graphics.ResetTransform();
					e.Graphics.TranslateTransform(centerX, centerY);
					e.Graphics.RotateTransform((float)(timeZone * 15d - longitude));
				}

				User.Astlib.mercury_equ_coordinates(julianDate, out rightAscension, out dec, out distance);
				ra = rightAscension * 15d;
				if (dec > minDeclination)
				{
					if (!checkBox1.Checked)
					{
						Star_Color(0d, out red, out green, out blue);
					}
					else
					{
						red = 0;
						green = 0;
						blue = 0;
					}
					// Mercury uses colour index 0, which falls in the white band, and size value
					// 2.
					Star_Brush_Radius_Log(2d, logBase, out starSize, out alpha);
					x = (90d - dec) * scale * User.Math2.cosd(ra);
					y = (90d - dec) * scale * User.Math2.sind(ra);
					x = x - starSize / 4 - 2d;
					y = y - starSize / 4 - 2d;
					factor = latitude * latitude * 1.96e-06 + 0.01;
					x *= factor;
					y *= factor;
					x -= starSize / 4;
					y -= starSize / 4;
					mercuryBrush = new SolidBrush(Color.FromArgb(alpha, red, green, blue));
					e.Graphics.FillEllipse(mercuryBrush, (int)(x - 6d), (int)(y - 6d), starSize, starSize);
					e.Graphics.TranslateTransform((float)x, (float)y);
					e.Graphics.RotateTransform((float)User.Math2.deg360(ra - 90d));
					e.Graphics.DrawString("水星", labelFont, labelBrush, 0f, 0f);
					e.Graphics.ResetTransform();
					e.Graphics.TranslateTransform(centerX, centerY);
					e.Graphics.RotateTransform((float)(timeZone * 15d - longitude));
				}

				User.Astlib.venus_equ_coordinates(julianDate, out rightAscension, out dec, out distance);
				ra = rightAscension * 15d;
				if (dec > minDeclination)
				{
					if (!checkBox1.Checked)
					{
						Star_Color(0d, out red, out green, out blue);
					}
					else
					{
						red = 0;
						green = 0;
						blue = 0;
					}
					Star_Brush_Radius_Log(1.5, logBase, out starSize, out alpha);
					x = (90d - dec) * scale * User.Math2.cosd(ra);
					y = (90d - dec) * scale * User.Math2.sind(ra);
					x = x - starSize / 4 - 2d;
					y = y - starSize / 4 - 2d;
					factor = latitude * latitude * 1.96e-06 + 0.01;
					x *= factor;
					y *= factor;
					x -= starSize / 4;
					y -= starSize / 4;
					venusBrush = new SolidBrush(Color.FromArgb(alpha, red, green, blue));
					e.Graphics.FillEllipse(venusBrush, (int)(x - 6d), (int)(y - 6d), starSize, starSize);
					e.Graphics.TranslateTransform((float)x, (float)y);
					e.Graphics.RotateTransform((float)User.Math2.deg360(ra - 90d));
					e.Graphics.DrawString("金星", labelFont, labelBrush, -10f, -5f);
					e.Graphics.ResetTransform();
					e.Graphics.TranslateTransform(centerX, centerY);
					e.Graphics.RotateTransform((float)(timeZone * 15d - longitude));
				}

				User.Astlib.mars_equ_coordinates(julianDate, out rightAscension, out dec, out distance);
				ra = rightAscension * 15d;
				if (dec > minDeclination)
				{
					// Colour index 1.9 falls in Star_Color's reddest band, 253, 116, 108.
					if (!checkBox1.Checked)
					{
						Star_Color(1.9, out red, out green, out blue);
					}
					else
					{
						red = 0;
						green = 0;
						blue = 0;
					}
					Star_Brush_Radius_Log(1.5, logBase, out starSize, out alpha);
					x = (90d - dec) * scale * User.Math2.cosd(ra);
					y = (90d - dec) * scale * User.Math2.sind(ra);
					x = x - starSize / 4 - 2d;
					y = y - starSize / 4 - 2d;
					factor = latitude * latitude * 1.96e-06 + 0.01;
					x *= factor;
					y *= factor;
					x -= starSize / 4;
					y -= starSize / 4;
					marsBrush = new SolidBrush(Color.FromArgb(alpha, red, green, blue));
					e.Graphics.FillEllipse(marsBrush, (int)(x - 6d), (int)(y - 6d), starSize, starSize);
					e.Graphics.TranslateTransform((float)x, (float)y);
					e.Graphics.RotateTransform((float)User.Math2.deg360(ra - 90d));
					e.Graphics.DrawString("火星", labelFont, labelBrush, -10f, -5f);
					e.Graphics.ResetTransform();
					e.Graphics.TranslateTransform(centerX, centerY);
					e.Graphics.RotateTransform((float)(timeZone * 15d - longitude));
				}

				User.Astlib.jupiter_equ_coordinates(julianDate, out rightAscension, out dec, out distance);
				ra = rightAscension * 15d;
				if (dec > minDeclination)
				{
					if (!checkBox1.Checked)
					{
						Star_Color(0.2, out red, out green, out blue);
					}
					else
					{
						red = 0;
						green = 0;
						blue = 0;
					}
					Star_Brush_Radius_Log(1.5, logBase, out starSize, out alpha);
					x = (90d - dec) * scale * User.Math2.cosd(ra);
					y = (90d - dec) * scale * User.Math2.sind(ra);
					x = x - starSize / 4 - 2d;
					y = y - starSize / 4 - 2d;
					factor = latitude * latitude * 1.96e-06 + 0.01;
					x *= factor;
					y *= factor;
					x -= starSize / 4;
					y -= starSize / 4;
					jupiterBrush = new SolidBrush(Color.FromArgb(alpha, red, green, blue));
					e.Graphics.FillEllipse(jupiterBrush, (int)(x - 6d), (int)(y - 6d), starSize, starSize);
					e.Graphics.TranslateTransform((float)x, (float)y);
					e.Graphics.RotateTransform((float)User.Math2.deg360(ra - 90d));
					// Jupiter's label is offset (10, 5), while the Venus, Mars and Saturn labels
					// use (−10, −5) and the Sun and Mercury labels (0, 0).
					e.Graphics.DrawString("木星", labelFont, labelBrush, 10f, 5f);
					e.Graphics.ResetTransform();
					e.Graphics.TranslateTransform(centerX, centerY);
					e.Graphics.RotateTransform((float)(timeZone * 15d - longitude));
				}

				User.Astlib.saturn_equ_coordinates(julianDate, out rightAscension, out dec, out distance);
				ra = rightAscension * 15d;
				if (dec > minDeclination)
				{
					if (!checkBox1.Checked)
					{
						Star_Color(0.2, out red, out green, out blue);
					}
					else
					{
						red = 0;
						green = 0;
						blue = 0;
					}
					Star_Brush_Radius_Log(1.5, logBase, out starSize, out alpha);
					x = (90d - dec) * scale * User.Math2.cosd(ra);
					y = (90d - dec) * scale * User.Math2.sind(ra);
					x = x - starSize / 4 - 2d;
					y = y - starSize / 4 - 2d;
					factor = latitude * latitude * 1.96e-06 + 0.01;
					x *= factor;
					y *= factor;
					x -= starSize / 4;
					y -= starSize / 4;
					saturnBrush = new SolidBrush(Color.FromArgb(alpha, red, green, blue));
					e.Graphics.FillEllipse(saturnBrush, (int)(x - 6d), (int)(y - 6d), starSize, starSize);
					e.Graphics.TranslateTransform((float)x, (float)y);
					e.Graphics.RotateTransform((float)User.Math2.deg360(ra - 90d));
					e.Graphics.DrawString("土星", labelFont, labelBrush, -10f, -5f);
					e.Graphics.ResetTransform();
					e.Graphics.TranslateTransform(centerX, centerY);
					e.Graphics.RotateTransform((float)(timeZone * 15d - longitude));
				}

				// Drawn only when both the planet and Moon boxes are checked. The age label
				// updates even when the Moon is below the limit.
				if (checkBox2.Checked)
				{
					User.Astlib.JulianDateToJ2000Centuries(julianDate, out centuries, out dayNumber);
					User.Astlib.moon_equ_coordinates(julianDate, out rightAscension, out dec, out moonDistance, out moonRadius, out moonParallax);
					User.Astlib.moon_age2000(centuries, dayNumber, out moonElongation, out moonAge);
					// A width of 2 is narrower than any 0.0 result, so the age is never padded;
					// 5.04 shows as 5.0.
					label9.Text = "(月齢 " + string.Format("{0,2:0.0}", moonAge) + ")";
					ra = rightAscension * 15d;
					shadowPen = new Pen(Color.DarkSlateBlue, 2f);
					moonBrush = new SolidBrush(Color.Yellow);
					if (dec > minDeclination)
					{
						x = (90d - dec) * scale * User.Math2.cosd(ra);
						y = (90d - dec) * scale * User.Math2.sind(ra);
						factor = latitude * latitude * 1.96e-06 + 0.01;
						x *= factor;
						y *= factor;
						// Size and colour are computed only to shift the position by starSize / 2;
						// the Moon itself uses a fixed radius and yellow.
						Star_Brush_Radius_Log(0.8, logBase, out starSize, out alpha);
						Star_Color(0.2, out red, out green, out blue);
						x -= starSize / 2;
						y -= starSize / 2;
						e.Graphics.TranslateTransform((float)x, (float)y);
						e.Graphics.RotateTransform((float)User.Math2.deg360(ra - 90d));
						e.Graphics.DrawString("月", labelFont, labelBrush, 5f, 5f);
						e.Graphics.ResetTransform();
						e.Graphics.TranslateTransform(centerX, centerY);
						e.Graphics.RotateTransform((float)(timeZone * 15d - longitude));

						// The disc frame is turned by −deg360(180 − ra), so the shading below
						// follows the Moon's right ascension.
						moonRotation = 180d - ra;
						moonRotation = User.Math2.deg360(moonRotation);
						e.Graphics.TranslateTransform((float)x, (float)y);
						e.Graphics.RotateTransform((float)(-moonRotation));
						// Radius 8 units, so the disc is 16 units across.
						moonSize = 8d;
						e.Graphics.FillEllipse(moonBrush, (float)(-moonSize), (float)(-moonSize), (float)moonSize * 2f, (float)moonSize * 2f);

						// Elongation picks a quarter and a ratio that squeezes a half ellipse: 45°
						// gives 1 − 0.5 = 0.5 in quarter 1, 135° gives 0.5 in quarter 2, 225°
						// gives 0.5 in quarter 3 and 315° gives 1 − 1.5 = −0.5 in quarter 4.
						phaseRatio = 0d;
						if (moonElongation >= 0d && moonElongation <= 90d)
						{
							phaseRatio = 1d - moonElongation / 90d;
							flag = 1;
						}
						if (moonElongation > 90d && moonElongation <= 180d)
						{
							phaseRatio = moonElongation / 90d - 1d;
							flag = 2;
						}
						if (moonElongation > 180d && moonElongation < 270d)
						{
							phaseRatio = 1d - (moonElongation - 180d) / 90d;
							flag = 3;
						}
						if (moonElongation >= 270d && moonElongation <= 360d)
						{
							phaseRatio = 1d - (moonElongation - 180d) / 90d;
							flag = 4;
						}

						switch (flag)
						{
							// Quarter 1 fills the 180°–360° half with radial lines, and the
							// 0°–180° half out to an ellipse with minor radius 8 × ratio.
							case 1:
								for (theta = 0d; theta < 180d; theta++)
								{
									px = User.Math2.cosd(theta) * moonSize;
									py = User.Math2.sind(theta) * moonSize * phaseRatio;
									e.Graphics.DrawLine(shadowPen, 0, 0, (int)px, (int)py);
								}
								for (theta = 180d; theta < 360d; theta++)
								{
									px = User.Math2.cosd(theta) * moonSize;
									py = User.Math2.sind(theta) * moonSize;
									e.Graphics.DrawLine(shadowPen, 0, 0, (int)px, (int)py);
								}
								break;
							// Quarters 2 and 3 shade only the band between the squeezed ellipse
							// and the circle, on the 180°–360° and 0°–180° halves respectively.
							case 2:
								for (theta = 180d; theta < 360d; theta++)
								{
									px = User.Math2.cosd(theta) * moonSize;
									py = User.Math2.sind(theta) * moonSize * phaseRatio;
									qx = px;
									qy = User.Math2.sind(theta) * moonSize;
									e.Graphics.DrawLine(shadowPen, (int)px, (int)py, (int)qx, (int)qy);
								}
								break;
							case 3:
								for (theta = 0d; theta < 180d; theta++)
								{
									px = User.Math2.cosd(theta) * moonSize;
									py = User.Math2.sind(theta) * moonSize * phaseRatio;
									qx = px;
									qy = User.Math2.sind(theta) * moonSize;
									e.Graphics.DrawLine(shadowPen, (int)px, (int)py, (int)qx, (int)qy);
								}
								break;
							// Quarter 4 negates the coordinates. The second loop fills the y ≥ 0
							// half out to the circle; with the negative ratio, the first loop
							// lands on the other half, out to an ellipse of minor radius 8 ×
							// |ratio|.
							case 4:
								for (theta = 180d; theta < 360d; theta++)
								{
									px = -User.Math2.cosd(theta) * moonSize;
									py = -User.Math2.sind(theta) * moonSize * phaseRatio;
									e.Graphics.DrawLine(shadowPen, 0, 0, (int)px, (int)py);
								}
								for (theta = 180d; theta < 360d; theta++)
								{
									px = -User.Math2.cosd(theta) * moonSize;
									py = -User.Math2.sind(theta) * moonSize;
									e.Graphics.DrawLine(shadowPen, 0, 0, (int)px, (int)py);
								}
								break;
						}
						e.Graphics.ResetTransform();
						e.Graphics.TranslateTransform(centerX, centerY);
						e.Graphics.ScaleTransform(1f, -1f);
						e.Graphics.RotateTransform(-90f);
					}
					shadowPen.Dispose();
				}
				labelFont.Dispose();
			}

			captionFont.Dispose();

			// month and day ring
			e.Graphics.ResetTransform();
			e.Graphics.TranslateTransform(centerX, centerY);
			ringFont = new Font("MS 丸ゴシック", 12f, FontStyle.Bold);
			// Outermost cut circle at the full converted diameter.
			e.Graphics.DrawEllipse(new Pen(Color.Blue, 1f), -diameterX / 2, -diameterY / 2, diameterX, diameterY);
			for (serial = 1; serial <= 36; serial++)
			{
				// Labels step clockwise from the top. With r = (diameter − 10) / 2 in integer
				// arithmetic (473 gives 231), angle a lands at (231 × sin a, −231 × cos a). Serial
				// 1 gives a = 5 − 2 = 3, so about (12.1, −230.7), with the text turned 6°.
				Month_Day_Ring(serial, out ringMonth, out ringDay, out angle);
				angle -= 2;
				e.Graphics.ResetTransform();
				e.Graphics.TranslateTransform(centerX, centerY);
				e.Graphics.TranslateTransform((float)(-(diameter - 10) / 2 * -User.Math2.cosd(90 - angle)), (float)(-(diameter - 10) / 2 * User.Math2.sind(90 - angle)));
				e.Graphics.RotateTransform((float)(angle + 3));
				// Even months are magenta and odd months cyan, alternating around the ring.
				if (ringMonth == "2" || ringMonth == "4" || ringMonth == "6" || ringMonth == "8" || ringMonth == "10" || ringMonth == "12")
				{
					e.Graphics.DrawString(ringDay, ringFont, Brushes.Magenta, 0f, 0f);
				}
				else
				{
					e.Graphics.DrawString(ringDay, ringFont, Brushes.Cyan, 0f, 0f);
				}
			}
			ringFont.Dispose();
			caseImage.Dispose();
			completeImage.Dispose();
		}

		/// <summary>
		/// Returns size (int)((log_base(m) − log_base(6)) × 10), truncated toward zero, plus 2 when
		/// that is below 2; alpha always comes back 255. With base 3.5: m = 5.15 gives (1.308 −
		/// 1.430) × 10 = −1.2, so −1 then 1; m = 1.45 gives −11, then −9; m = 7.45 gives 1.7, so 1
		/// then 3. The logarithm needs m above 0 and a base above 1, and the up-down keeps the base
		/// at 1.5 or more.
		/// </summary>
		private void Star_Brush_Radius_Log(double StarMagnitude, double NewBase, out int StarBrushRadius, out int Ablend)
		{
			double offset = Math.Log(6d, NewBase);
			StarBrushRadius = 2;
			Ablend = 90;
			if (StarMagnitude <= -37d)
			{
				StarBrushRadius = 50;
				Ablend = 255;
			}
			StarBrushRadius = (int)((Math.Log(StarMagnitude, NewBase) - offset) * 10d);
			if (StarBrushRadius < 2)
			{
				StarBrushRadius = StarBrushRadius + 2;
			}
			Ablend = 255;
		}

		/// <summary>
		/// Maps a colour index to RGB by bands with inclusive upper bounds, from 149, 207, 255 at
		/// −0.3 or less to 253, 116, 108 above 1.7. For example, 0.65 falls in (0.3, 0.7] and gives
		/// 245, 248, 177. NaN matches no band and stays white.
		/// </summary>
		private void Star_Color(double StarColor, out int R, out int G, out int B)
		{
			R = 255;
			G = 255;
			B = 255;
			if (StarColor <= -0.3)
			{
				R = 149;
				G = 207;
				B = 255;
			}
			if (-0.3 < StarColor && StarColor <= -0.2)
			{
				R = 172;
				G = 239;
				B = 253;
			}
			if (-0.2 < StarColor && StarColor <= 0d)
			{
				R = 255;
				G = 255;
				B = 255;
			}
			if (0d < StarColor && StarColor <= 0.3)
			{
				R = 250;
				G = 252;
				B = 216;
			}
			if (0.3 < StarColor && StarColor <= 0.7)
			{
				R = 245;
				G = 248;
				B = 177;
			}
			if (0.7 < StarColor && StarColor <= 1.2)
			{
				R = 251;
				G = 205;
				B = 174;
			}
			if (1.2 < StarColor && StarColor <= 1.4)
			{
				R = 245;
				G = 167;
				B = 137;
			}
			if (1.4 < StarColor && StarColor <= 1.7)
			{
				R = 247;
				G = 139;
				B = 136;
			}
			if (1.7 < StarColor)
			{
				R = 253;
				G = 116;
				B = 108;
			}
		}

		/// <summary>
		/// Returns a horizon-curve scale from |latitude| in bands with inclusive upper bounds, from
		/// 2.2 up to 10° to 4.2 for 85°–90°. 35.69° gives 2.6, 37° still gives 2.6 and 37.01° gives
		/// 2.7. Values beyond 90° or NaN keep the initial 2.6.
		/// </summary>
		private void HorizonParameter(double Latitude, out double parameter)
		{
			parameter = 2.6;
			double absLatitude = Latitude;
			if (Latitude < 0d)
			{
				absLatitude = -absLatitude;
			}
			if (absLatitude >= 0d && absLatitude <= 10d)
			{
				parameter = 2.2;
			}
			if (absLatitude > 10d && absLatitude <= 15d)
			{
				parameter = 2.3;
			}
			if (absLatitude > 15d && absLatitude <= 20d)
			{
				parameter = 2.4;
			}
			if (absLatitude > 20d && absLatitude <= 25d)
			{
				parameter = 2.45;
			}
			if (absLatitude > 25d && absLatitude <= 30d)
			{
				parameter = 2.5;
			}
			if (absLatitude > 30d && absLatitude <= 37d)
			{
				parameter = 2.6;
			}
			if (absLatitude > 37d && absLatitude <= 40d)
			{
				parameter = 2.7;
			}
			if (absLatitude > 40d && absLatitude <= 45d)
			{
				parameter = 2.8;
			}
			if (absLatitude > 45d && absLatitude <= 50d)
			{
				parameter = 2.9;
			}
			if (absLatitude > 50d && absLatitude <= 55d)
			{
				parameter = 3d;
			}
			if (absLatitude > 55d && absLatitude <= 60d)
			{
				parameter = 3.15;
			}
			if (absLatitude > 60d && absLatitude <= 65d)
			{
				parameter = 3.3;
			}
			if (absLatitude > 65d && absLatitude <= 70d)
			{
				parameter = 3.5;
			}
			if (absLatitude > 70d && absLatitude <= 75d)
			{
				parameter = 3.6;
			}
			if (absLatitude > 75d && absLatitude <= 80d)
			{
				parameter = 3.8;
			}
			if (absLatitude > 80d && absLatitude <= 85d)
			{
				parameter = 4d;
			}
			if (absLatitude > 85d && absLatitude <= 90d)
			{
				parameter = 4.2;
			}
		}

		/// <summary>
		/// Maps serials 1–36 to ring labels about ten days apart. Day is either a day number or, at
		/// the start of a month, the month label; Month only picks the colour. Rotation is the
		/// label angle in degrees, 5 to 355. Other serials return the February 16 entry at 180°,
		/// which the ring loop never requests.
		/// </summary>
		private void Month_Day_Ring(int SerialNo, out string Month, out string Day, out int Rotation)
		{
			Month = "2";
			Day = "16";
			Rotation = 180;
			switch (SerialNo)
			{
				case 1:
					Month = "2"; Day = "21"; Rotation = 5;
					break;
				case 2:
					Month = "3"; Day = "3月"; Rotation = 13;
					break;
				case 3:
					Month = "3"; Day = "11"; Rotation = 23;
					break;
				case 4:
					Month = "3"; Day = "21"; Rotation = 33;
					break;
				case 5:
					Month = "4"; Day = "4月"; Rotation = 44;
					break;
				case 6:
					Month = "4"; Day = "11"; Rotation = 54;
					break;
				case 7:
					Month = "4"; Day = "21"; Rotation = 64;
					break;
				case 8:
					Month = "5"; Day = "5月"; Rotation = 74;
					break;
				case 9:
					Month = "5"; Day = "11"; Rotation = 83;
					break;
				case 10:
					Month = "5"; Day = "21"; Rotation = 93;
					break;
				case 11:
					Month = "6"; Day = "6月"; Rotation = 104;
					break;
				case 12:
					Month = "6"; Day = "11"; Rotation = 113;
					break;
				case 13:
					Month = "6"; Day = "21"; Rotation = 123;
					break;
				case 14:
					Month = "7"; Day = "7月"; Rotation = 132;
					break;
				case 15:
					Month = "7"; Day = "11"; Rotation = 142;
					break;
				case 16:
					Month = "7"; Day = "21"; Rotation = 151;
					break;
				case 17:
					Month = "8"; Day = "8月"; Rotation = 162;
					break;
				case 18:
					Month = "8"; Day = "11"; Rotation = 171;
					break;
				case 19:
					Month = "8"; Day = "21"; Rotation = 181;
					break;
				case 20:
					Month = "9"; Day = "9月"; Rotation = 192;
					break;
				case 21:
					Month = "9"; Day = "11"; Rotation = 201;
					break;
				case 22:
					Month = "9"; Day = "21"; Rotation = 211;
					break;
				case 23:
					Month = "10"; Day = "10月"; Rotation = 221;
					break;
				case 24:
					Month = "10"; Day = "11"; Rotation = 231;
					break;
				case 25:
					Month = "10"; Day = "21"; Rotation = 241;
					break;
				case 26:
					Month = "11"; Day = "11月"; Rotation = 252;
					break;
				case 27:
					Month = "11"; Day = "11"; Rotation = 262;
					break;
				case 28:
					Month = "11"; Day = "21"; Rotation = 272;
					break;
				case 29:
					Month = "12"; Day = "12月"; Rotation = 282;
					break;
				case 30:
					Month = "12"; Day = "11"; Rotation = 292;
					break;
				case 31:
					Month = "12"; Day = "21"; Rotation = 302;
					break;
				case 32:
					Month = "1"; Day = "1月"; Rotation = 313;
					break;
				case 33:
					Month = "1"; Day = "11"; Rotation = 324;
					break;
				case 34:
					Month = "1"; Day = "21"; Rotation = 334;
					break;
				case 35:
					Month = "2"; Day = "2月"; Rotation = 345;
					break;
				case 36:
					Month = "2"; Day = "11"; Rotation = 355;
					break;
			}
		}

		/// <summary>
		/// Draws the holder page around page point (400, 350). It draws the disc outline and
		/// cut/fold rectangles, an hour scale over the top quarter, the horizon curve for the
		/// latitude, compass labels and a title block. Unlike page 1, a parse failure cancels
		/// without a message.
		/// </summary>
		private void printDocument2_PrintPage(object sender, PrintPageEventArgs e)
		{
			int dialSize, rotation;
			string timeText;
			double year, month, day, diameter, width, height, centerX, centerY, latitude, longitude, azimuth, altitude, horizon, x, y, angle;
			double prevX = 0d;
			double prevY = 0d;
			double northX = 0d;
			double northY = 0d;
			double eastX = 0d;
			double eastY = 0d;
			double southX = 0d;
			double southY = 0d;
			double westX = 0d;
			double westY = 0d;
			int outerSize, innerSize;
			Font titleFont = new Font("MS 丸ゴシック", 16f, FontStyle.Bold);

			centerX = 400d;
			centerY = 350d;
			year = dateTimePicker1.Value.Year;
			month = dateTimePicker1.Value.Month;
			day = dateTimePicker1.Value.Day;
			diameter = Convert.ToInt32(numericUpDown3.Value);
			diameter = Convert.ToInt32(diameter / 0.2537);
			height = diameter;
			width = height;
			if (!double.TryParse(textBox2.Text, out latitude) || !double.TryParse(textBox1.Text, out longitude))
			{
				e.Cancel = true;
				return;
			}
			Font labelFont = new Font("MS 丸ゴシック", 14f, FontStyle.Bold);
			// The hour dial is 90% of the disc: 473 × 0.9 = 425.7, rounded to 426.
			dialSize = Convert.ToInt32(diameter * 0.9);
			HorizonParameter(latitude, out horizon);

			e.Graphics.TranslateTransform((float)(int)centerX, (float)(int)centerY);
			e.Graphics.DrawEllipse(new Pen(Color.Green), -10, -10, 20, 20);
			e.Graphics.DrawEllipse(new Pen(Color.Gray), (int)(-width) / 2, (int)(-height) / 2, (int)width, (int)height);
			// The blue outlines are a square 10 units larger than the disc around it, an equal
			// square below it, a 56-unit strip above, and 66-unit flaps left and right.
			e.Graphics.DrawRectangle(new Pen(Color.Blue), (int)(-width - 10d) / 2, (int)(-height - 10d) / 2, (int)(width + 10d), (int)(height + 10d));
			e.Graphics.DrawRectangle(new Pen(Color.Blue), (int)((-width - 10d) / 2d), (int)((-height - 10d) / 2d + diameter + 10d), (int)(width + 10d), (int)(height + 10d));
			e.Graphics.DrawRectangle(new Pen(Color.Blue), (int)((-width - 10d) / 2d), (int)((-height - 120d) / 2d), (int)(diameter + 10d), 56);
			e.Graphics.DrawRectangle(new Pen(Color.Blue), (int)((-width - 10d - 130d) / 2d), (int)((-height - 52d + 44d) / 2d), 66, (int)(diameter + 10d));
			e.Graphics.DrawRectangle(new Pen(Color.Blue), (int)((-width + 10d) / 2d + diameter), (int)((-height - 52d) / 2d + 22d), 66, (int)(diameter + 10d));
			// The two red lines use fixed positions and are drawn only at the default 120 mm
			// diameter.
			if (numericUpDown3.Value == 120m)
			{
				e.Graphics.DrawLine(new Pen(Color.Red), (int)((-width + 146d) / 2d), (int)((-height - 52d - 64d) / 2d), (int)((-width + 146d) / 2d), -136);
				e.Graphics.DrawLine(new Pen(Color.Red), (int)((-width + 800d) / 2d), (int)((-height - 52d - 64d) / 2d), (int)((-width + 800d) / 2d), -136);
			}
			// Green circle of diameter − 53, the same size as page 1's background disc.
			e.Graphics.DrawEllipse(new Pen(Color.Green, 2f), (int)(-(width - 53d)) / 2, (int)(-(height - 53d)) / 2, (int)width - 53, (int)height - 53);
			// GDI+ pie angles run clockwise from +x with y down, so 225°–315° is the top quarter.
			// The 15° pies add radial ticks every 15° there, and the white fill at 95% then leaves
			// only their outer ends and the arc.
			e.Graphics.DrawPie(new Pen(Color.DarkGreen, 4f), -dialSize / 2, -dialSize / 2, dialSize, dialSize, 225, 90);
			e.Graphics.DrawPie(new Pen(Color.DarkGreen, 4f), -dialSize / 2, -dialSize / 2, dialSize, dialSize, 240, 15);
			e.Graphics.DrawPie(new Pen(Color.DarkGreen, 4f), -dialSize / 2, -dialSize / 2, dialSize, dialSize, 255, 15);
			e.Graphics.DrawPie(new Pen(Color.DarkGreen, 4f), -dialSize / 2, -dialSize / 2, dialSize, dialSize, 270, 15);
			e.Graphics.DrawPie(new Pen(Color.DarkGreen, 4f), -dialSize / 2, -dialSize / 2, dialSize, dialSize, 285, 15);
			e.Graphics.FillEllipse(new SolidBrush(Color.White), (int)(-dialSize * 0.95 / 2d), (int)(-dialSize * 0.95 / 2d), (int)(dialSize * 0.95), (int)(dialSize * 0.95));

			int serial;
			// Only serials 1–8 are drawn, so Time_Ring's cases 0 and 9–13 are not reached from
			// here.
			for (serial = 1; serial <= 8; serial++)
			{
				Time_Ring(serial, out timeText, out rotation);
				rotation -= 4;
				e.Graphics.ResetTransform();
				e.Graphics.TranslateTransform((float)(int)centerX, (float)(int)centerY);
				// Same placement formula as page 1's ring, with radius 426 × 0.95 / 2 ≈ 202.4.
				// Serial 4 has rotation 0 − 4 = −4, landing near (−14.1, −201.9) with the text
				// turned 2°. Positive rotations land right of the top, so earlier hours sit on the
				// right.
				e.Graphics.TranslateTransform((float)(-dialSize * 0.95 / 2d * -User.Math2.cosd(90 - rotation)), (float)(-dialSize * 0.95 / 2d * User.Math2.sind(90 - rotation)));
				e.Graphics.RotateTransform((float)(rotation + 6));
				e.Graphics.DrawString(timeText, labelFont, Brushes.DarkGreen, 0f, 0f);
			}

			// innerSize scales the horizon curve. outerSize only feeds width and height, which
			// then become the new centerX and centerY.
			innerSize = Convert.ToInt32(diameter * 0.9);
			outerSize = Convert.ToInt32(diameter * 1.2);
			height = outerSize;
			width = height;
			e.Graphics.ResetTransform();
			e.Graphics.TranslateTransform((float)(int)centerX, (float)(int)centerY);
			// The curve is computed in a frame turned 90°, plus a further 180° south of the
			// equator.
			e.Graphics.RotateTransform(90f);
			latitude = Convert.ToDouble(textBox2.Text);
			if (latitude < 0d)
			{
				e.Graphics.RotateTransform(180f);
			}
			angle = 1d;
			// centerX and centerY now hold half the outer size (473 × 1.2 = 567.6, rounded to 568,
			// giving 284) and keep that value for the title transform at the end.
			centerX = width / 2d;
			centerY = height / 2d;
			Pen horizonPen = new Pen(Color.Gold, 3f);
			if (checkBox1.Checked)
			{
				horizonPen.Color = Color.Blue;
			}

			int step;
			for (step = 1; step <= 360; step++)
			{
				// Step n uses angle n. Altitude = asin(cos lat × cos angle), azimuth = atan(sin
				// lat × tan(angle + 90°)) − 90°, and radius = (90 − altitude) × horizon ×
				// innerSize / 768. At step 90, altitude 0 and azimuth −90° give x = −1 and y ≈
				// −(90 × 2.6 × 426 / 768) ≈ −129.8 for latitude 35.7.
				altitude = User.Math2.asind(User.Math2.cosd(latitude) * User.Math2.cosd(angle));
				azimuth = User.Math2.atand(-User.Math2.sind(latitude) * -User.Math2.tand(angle + 90d)) - 90d;
				x = (90d - altitude) * horizon * User.Math2.cosd(azimuth) * innerSize / 768d - 1d;
				y = (90d - altitude) * horizon * User.Math2.sind(azimuth) * innerSize / 768d;
				// atan covers only half a turn, so steps 181–360 reflect the point through (−1,
				// 0): x becomes −x − 2 and y becomes −y.
				if (step > 180)
				{
					x = -x - 2d;
					y = -y;
				}
				// Each step from 2 on joins the previous point, 359 segments in all; step 1 only
				// seeds prevX and prevY.
				if (step > 1)
				{
					e.Graphics.DrawLine(horizonPen, (int)x, (int)y, (int)prevX, (int)prevY);
				}
				// Steps 1, 90, 180 and 270 record the anchors for the four compass labels.
				if (step == 1)
				{
					northX = x;
					northY = y;
				}
				if (step == 90)
				{
					eastX = x;
					eastY = y;
				}
				if (step == 180)
				{
					southX = x;
					southY = y;
				}
				if (step == 270)
				{
					westX = x;
					westY = y;
				}
				angle++;
				prevX = x;
				prevY = y;
			}

			// Undoes the 90° turn, so the labels swap each anchor's x and y to compensate.
			e.Graphics.RotateTransform(-90f);
			// South of the equator the label names change, and this second 180° turn cancels the
			// one applied before the curve.
			if (latitude < 0d)
			{
				e.Graphics.RotateTransform(180f);
				e.Graphics.DrawString("南", labelFont, Brushes.Magenta, (float)northY - 10f, (float)northX - 180f);
				e.Graphics.DrawString("西", labelFont, Brushes.Magenta, (float)eastY - 42f, (float)eastX);
				e.Graphics.DrawString("北", labelFont, Brushes.Magenta, (float)southY - 10f, (float)southX + 650f);
				e.Graphics.DrawString("東", labelFont, Brushes.Magenta, (float)westY + 20f, (float)westX);
				// White mode overprints the compass labels in red.
				if (checkBox1.Checked)
				{
					e.Graphics.DrawString("南", labelFont, Brushes.Red, (float)northY - 10f, (float)northX - 25f);
					e.Graphics.DrawString("東", labelFont, Brushes.Red, (float)eastY - 42f, (float)eastX);
					e.Graphics.DrawString("北", labelFont, Brushes.Red, (float)southY - 10f, (float)southX + 3f);
					e.Graphics.DrawString("西", labelFont, Brushes.Red, (float)westY + 20f, (float)westX);
				}
			}
			else
			{
				e.Graphics.DrawString("北", labelFont, Brushes.Magenta, (float)northY - 10f, (float)northX - 25f);
				e.Graphics.DrawString("東", labelFont, Brushes.Magenta, (float)eastY - 42f, (float)eastX);
				e.Graphics.DrawString("南", labelFont, Brushes.Magenta, (float)southY - 10f, (float)southX + 3f);
				e.Graphics.DrawString("西", labelFont, Brushes.Magenta, (float)westY + 20f, (float)westX);
				if (checkBox1.Checked)
				{
					e.Graphics.DrawString("北", labelFont, Brushes.Red, (float)northY - 10f, (float)northX - 25f);
					e.Graphics.DrawString("東", labelFont, Brushes.Red, (float)eastY - 42f, (float)eastX);
					e.Graphics.DrawString("南", labelFont, Brushes.Red, (float)southY - 10f, (float)southX + 3f);
					e.Graphics.DrawString("西", labelFont, Brushes.Red, (float)westY + 20f, (float)westX);
				}
			}
			// Cut-out marker near the centre of the current frame.
			e.Graphics.DrawString("きりぬく", titleFont, Brushes.Red, -40f, 50f);

			e.Graphics.ResetTransform();
			// Uses the overwritten centerX and centerY (284, 284), not the page centre, and turns
			// 180° so the title block prints upside down.
			e.Graphics.TranslateTransform((float)(int)centerX, (float)(int)centerY);
			e.Graphics.RotateTransform(180f);
			// string.Concat formats the doubles with the current culture.
			e.Graphics.DrawString(string.Concat("東経", longitude, "度"), titleFont, Brushes.Black, -300f, -600f);
			e.Graphics.DrawString(string.Concat("北緯", latitude, "度"), titleFont, Brushes.Black, -300f, -550f);
			// The date appears only when bodies are drawn on page 1.
			if (checkBox3.Checked)
			{
				e.Graphics.DrawString(string.Concat(year, "年", month, "月", day, "日"), titleFont, Brushes.Black, -300f, -500f);
			}
			e.Graphics.DrawString(comboBox1.Text + " の星空", titleFont, Brushes.Black, -300f, -450f);
			titleFont.Dispose();
			labelFont.Dispose();
			horizonPen.Dispose();
		}

		/// <summary>
		/// Cases 0–7 step −15° per hour, with the 8 o'clock label at 0°. Cases 8 and 9 share −60°,
		/// cases 10–13 continue to −110°, and other serials return the 180° default.
		/// </summary>
		private void Time_Ring(int SerialNo, out string Time, out int Rotation)
		{
			Time = "午後8時";
			Rotation = 180;
			switch (SerialNo)
			{
				case 0:
					Time = " 4時"; Rotation = 60;
					break;
				case 1:
					Time = " 5時"; Rotation = 45;
					break;
				case 2:
					Time = " 6時"; Rotation = 30;
					break;
				case 3:
					Time = " 7時"; Rotation = 15;
					break;
				case 4:
					Time = " 8時"; Rotation = 0;
					break;
				case 5:
					Time = " 9時"; Rotation = -15;
					break;
				case 6:
					Time = "10時"; Rotation = -30;
					break;
				case 7:
					Time = "11時"; Rotation = -45;
					break;
				case 8:
					Time = "午後"; Rotation = -60;
					break;
				case 9:
					Time = "0時"; Rotation = -60;
					break;
				case 10:
					Time = "1時"; Rotation = -75;
					break;
				case 11:
					Time = "2時"; Rotation = -90;
					break;
				case 12:
					Time = "3時"; Rotation = -105;
					break;
				case 13:
					Time = "午前"; Rotation = -110;
					break;
			}
		}

		/// <summary>
		/// Switches the preview to the holder page and forces printDocument2's PrintPage handler to
		/// rerun.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			printPreviewControl1.Document = printDocument2;
			printPreviewControl1.InvalidatePreview();
		}

		/// <summary>
		/// Looks up the place by its exact text; text with no matching case falls to the default
		/// coordinates. Only longitude and latitude reach the text boxes, formatted with the
		/// current culture.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (comboBox1.Text)
			{
				case "稚内(北海道)":
					Lat = 45.41666667; logitude = 141.6666667; hight = 3d;
					break;
				case "旭川(北海道)":
					Lat = 43.76666667; logitude = 142.3666667; hight = 112d;
					break;
				case "札幌(北海道)":
					Lat = 43.06666667; logitude = 141.35; hight = 18d;
					break;
				case "根室(北海道)":
					Lat = 43.33333333; logitude = 145.5833333; hight = 28d;
					break;
				case "釧路(北海道)":
					Lat = 42.98333333; logitude = 144.3833333; hight = 3d;
					break;
				case "帯広(北海道)":
					Lat = 42.91666667; logitude = 143.2; hight = 37d;
					break;
				case "室蘭(北海道)":
					Lat = 42.31666667; logitude = 140.9666667; hight = 2d;
					break;
				case "函館(北海道)":
					Lat = 41.76666667; logitude = 140.7333333; hight = 3d;
					break;
				case "青森(青森県)":
					Lat = 40.81666667; logitude = 140.75; hight = 3d;
					break;
				case "八戸(青森県)":
					Lat = 40.51666667; logitude = 141.4833333; hight = 8d;
					break;
				case "秋田(秋田県)":
					Lat = 39.71666667; logitude = 140.1; hight = 29d;
					break;
				case "盛岡(岩手県)":
					Lat = 39.7; logitude = 141.15; hight = 126d;
					break;
				case "一関(岩手県)":
					Lat = 38.93333333; logitude = 141.1333333; hight = 37d;
					break;
				case "釜石(岩手県)":
					Lat = 39.28333333; logitude = 141.8833333; hight = 4d;
					break;
				case "山形(山形県)":
					Lat = 38.25; logitude = 140.3333333; hight = 137d;
					break;
				case "酒田(山形県)":
					Lat = 38.91666667; logitude = 139.8333333; hight = 3d;
					break;
				case "仙台(宮城県)":
					Lat = 38.26666667; logitude = 140.8666667; hight = 45d;
					break;
				case "福島(福島県)":
					Lat = 37.76666667; logitude = 140.4666667; hight = 65d;
					break;
				case "いわき(福島県)":
					Lat = 37.05; logitude = 140.8833333; hight = 8d;
					break;
				case "新潟(新潟県)":
					Lat = 37.91666667; logitude = 139.0333333; hight = 1d;
					break;
				case "佐渡(新潟県)":
					Lat = 38.08333333; logitude = 138.4333333; hight = 27d;
					break;
				case "富山(富山県)":
					Lat = 36.7; logitude = 137.2166667; hight = 8d;
					break;
				case "金沢(石川県)":
					Lat = 36.56666667; logitude = 136.65; hight = 19d;
					break;
				case "福井(福井県)":
					Lat = 36.06666667; logitude = 136.2166667; hight = 9d;
					break;
				case "宇都宮(栃木県)":
					Lat = 36.55; logitude = 139.8833333; hight = 133d;
					break;
				case "館林(群馬県)":
					Lat = 36.25; logitude = 139.55; hight = 20d;
					break;
				case "前橋(群馬県)":
					Lat = 36.38333333; logitude = 139.0666667; hight = 106d;
					break;
				case "高崎(群馬県)":
					Lat = 36.33333333; logitude = 139d; hight = 94d;
					break;
				case "水戸(茨城県)":
					Lat = 36.36666667; logitude = 140.4666667; hight = 45d;
					break;
				case "日立(茨城県)":
					Lat = 36.6; logitude = 140.65; hight = 58d;
					break;
				case "さいたま(埼玉県)":
					Lat = 35.86666667; logitude = 139.65; hight = 15d;
					break;
				case "千葉(千葉県)":
					Lat = 35.6; logitude = 140.1; hight = 46d;
					break;
				case "館山(千葉県)":
					Lat = 35d; logitude = 139.8666667; hight = 8d;
					break;
				case "銚子(千葉県)":
					Lat = 35.73333333; logitude = 140.8333333; hight = 4d;
					break;
				case "東京(北の丸・東京都)":
					Lat = 35.7; logitude = 139.75; hight = 30d;
					break;
				case "八王子(多摩・東京都)":
					Lat = 35.66666667; logitude = 139.3166667; hight = 123d;
					break;
				case "大島(伊豆大島・東京都)":
					Lat = 34.750251; logitude = 139.355389; hight = 29d;
					break;
				case "父島(小笠原・東京都)":
					Lat = 27.08333333; logitude = 142.2166667; hight = 50d;
					break;
				case "母島(小笠原・東京都)":
					Lat = 26.61666667; logitude = 142.1833333; hight = 50d;
					break;
				case "横浜(神奈川県)":
					Lat = 35.45; logitude = 139.6333333; hight = 33d;
					break;
				case "藤沢(神奈川県)":
					Lat = 35.33333333; logitude = 139.4833333; hight = 9d;
					break;
				case "平塚(神奈川県)":
					Lat = 35.33333333; logitude = 139.35; hight = 5d;
					break;
				case "静岡(静岡県)":
					Lat = 34.96666667; logitude = 138.3833333; hight = 48d;
					break;
				case "富士(静岡県)":
					Lat = 35.16666667; logitude = 138.6833333; hight = 57d;
					break;
				case "浜松(静岡県)":
					Lat = 34.71666667; logitude = 137.7333333; hight = 5d;
					break;
				case "富士山頂":
					Lat = 35.36666667; logitude = 138.7333333; hight = 3776d;
					break;
				case "甲府(山梨県)":
					Lat = 35.66666667; logitude = 138.5666667; hight = 262d;
					break;
				case "長野(長野県)":
					Lat = 36.65; logitude = 138.2; hight = 362d;
					break;
				case "松本(長野県)":
					Lat = 36.23333333; logitude = 137.9666667; hight = 592d;
					break;
				case "岐阜(岐阜県)":
					Lat = 35.41666667; logitude = 136.7666667; hight = 13d;
					break;
				case "名古屋(愛知県)":
					Lat = 35.18333333; logitude = 136.9; hight = 14d;
					break;
				case "大津(滋賀県)":
					Lat = 35.01666667; logitude = 135.85; hight = 93d;
					break;
				case "京都(京都府)":
					Lat = 35.01666667; logitude = 135.7666667; hight = 44d;
					break;
				case "舞鶴(京都府)":
					Lat = 35.48333333; logitude = 135.3833333; hight = 5d;
					break;
				case "津(三重県)":
					Lat = 34.71666667; logitude = 136.5; hight = 2d;
					break;
				case "和歌山(和歌山県)":
					Lat = 34.23333333; logitude = 135.1666667; hight = 18d;
					break;
				case "大阪(大阪府)":
					Lat = 34.7; logitude = 135.5; hight = 3d;
					break;
				case "奈良(奈良県)":
					Lat = 34.68333333; logitude = 135.8; hight = 64d;
					break;
				case "神戸(兵庫県)":
					Lat = 34.68333333; logitude = 135.2; hight = 5d;
					break;
				case "姫路(兵庫県)":
					Lat = 34.81666667; logitude = 134.6833333; hight = 54d;
					break;
				case "岡山(岡山県)":
					Lat = 34.65; logitude = 133.9166667; hight = 2d;
					break;
				case "広島(広島県)":
					Lat = 34.38333333; logitude = 132.45; hight = 2d;
					break;
				case "山口(山口県)":
					Lat = 34.18333333; logitude = 131.4666667; hight = 30d;
					break;
				case "萩(山口県)":
					Lat = 34.4; logitude = 131.4; hight = 2d;
					break;
				case "鳥取(鳥取県)":
					Lat = 35.5; logitude = 134.2333333; hight = 4d;
					break;
				case "松江(島根県)":
					Lat = 35.46666667; logitude = 133.05; hight = 2d;
					break;
				case "高松(香川県)":
					Lat = 34.35; logitude = 134.05; hight = 41d;
					break;
				case "松山(愛媛県)":
					Lat = 33.83333333; logitude = 132.7666667; hight = 18d;
					break;
				case "徳島(徳島県)":
					Lat = 34.06666667; logitude = 134.55; hight = 2d;
					break;
				case "高知(高知県)":
					Lat = 33.56666667; logitude = 133.5333333; hight = 29d;
					break;
				case "北九州(福岡県)":
					Lat = 33.88333333; logitude = 130.8666667; hight = 3d;
					break;
				case "福岡(福岡県)":
					Lat = 33.58333333; logitude = 130.4; hight = 3d;
					break;
				case "宗像(福岡県)":
					Lat = 33.8; logitude = 130.5333333; hight = 7d;
					break;
				case "佐賀(佐賀県)":
					Lat = 33.26666667; logitude = 130.3; hight = 33d;
					break;
				case "大分(大分県)":
					Lat = 33.23333333; logitude = 131.6166667; hight = 4d;
					break;
				case "熊本(熊本県)":
					Lat = 32.8; logitude = 130.7; hight = 14d;
					break;
				case "長崎(長崎県)":
					Lat = 32.75; logitude = 129.8833333; hight = 5d;
					break;
				case "宮崎(宮崎県)":
					Lat = 31.9; logitude = 131.4166667; hight = 6d;
					break;
				case "延岡(宮崎県)":
					Lat = 32.58333333; logitude = 131.6666667; hight = 6d;
					break;
				case "鹿児島(鹿児島県)":
					Lat = 31.6; logitude = 130.55; hight = 4d;
					break;
				case "奄美(鹿児島県)":
					Lat = 28.38333333; logitude = 129.5; hight = 58d;
					break;
				case "那覇(沖縄県)":
					Lat = 26.21666667; logitude = 127.6833333; hight = 3d;
					break;
				case "石垣(沖縄県)":
					Lat = 24.33333333; logitude = 124.15; hight = 3d;
					break;
				default:
					Lat = 35.65; logitude = 139.7333333; hight = 10d;
					break;
			}
			// These are the values the print handlers parse, so choosing a place changes the next
			// render.
			textBox1.Text = Convert.ToString(logitude);
			textBox2.Text = Convert.ToString(Lat);
		}

		/// <summary>
		/// Overwrites ObsPoint.ini in the working directory with one record: three length-prefixed
		/// strings (longitude text, latitude text, place text), then the three background values as
		/// decimals. Form1_Load must read the fields in this exact order.
		/// </summary>
		private void button4_Click(object sender, EventArgs e)
		{
			FileStream stream = new FileStream("ObsPoint.ini", FileMode.Create);
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(textBox1.Text);
			writer.Write(textBox2.Text);
			writer.Write(comboBox1.Text);
			writer.Write(numericUpDown5.Value);
			writer.Write(numericUpDown6.Value);
			writer.Write(numericUpDown7.Value);
			writer.Close();
			stream.Close();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// OpenOrCreate makes the first run create an empty file, so PeekChar returns −1 and
			// nothing is loaded. If the file held several records, the last one would win.
			FileStream stream = new FileStream("ObsPoint.ini", FileMode.OpenOrCreate);
			BinaryReader reader = new BinaryReader(stream);
			while (reader.PeekChar() != -1)
			{
				string savedLongitude = reader.ReadString();
				string savedLatitude = reader.ReadString();
				// The place text is set before the coordinates. If it selects a matching item and
				// raises SelectedIndexChanged, that handler overwrites the text boxes, and the
				// saved strings assigned next restore them.
				comboBox1.Text = reader.ReadString();
				textBox1.Text = savedLongitude;
				textBox2.Text = savedLatitude;
				// NumericUpDown.Value throws if a stored decimal lies outside 0–255.
				numericUpDown5.Value = reader.ReadDecimal();
				numericUpDown6.Value = reader.ReadDecimal();
				numericUpDown7.Value = reader.ReadDecimal();
			}
			reader.Close();
			stream.Close();
		}

		/// <summary>
		/// AutoZoom fits the whole page into the preview; clearing the box returns to 100% zoom.
		/// </summary>
		private void checkBox6_CheckedChanged(object sender, EventArgs e)
		{
			if (!checkBox6.Checked)
			{
				printPreviewControl1.AutoZoom = false;
				printPreviewControl1.Zoom = 1d;
			}
			if (checkBox6.Checked)
			{
				printPreviewControl1.AutoZoom = true;
			}
		}
	}
}
