using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenreVio
{
	partial class CommandSerializer
	{
		private IContainer components;
		private Button OkButton;
		private Button CancelButton;
		public CheckBox emptyScript;
		private Label label1;
		public TrackBar brightness;
		private Label label2;
		private Button btnComIdentify;
		private Label label3;
		private Label label4;
		private Button btnNavIdentify;
		private Label label5;
		private Button btnAdfIdentify;
		public ComboBox cboCOMCpt;
		public ComboBox cboNAVCpt;
		public ComboBox cboADFCpt;
		public ComboBox cboASPCpt;
		private Label label6;
		private Label label7;
		public CheckBox chkASPIDC;
		private Button btnAspDetect;
		private Button btnDetectEFIS;
		public ComboBox cboEFISCpt;
		private Label lblInfo;
		public ComboBox cboPedestalServo;
		private Label label8;
		private TabControl tabControl1;
		private TabPage tabPanels;
		private TabPage tabPedestal;
		private TabPage tabMIP;
		private TabPage tabOverhead;
		private Label label12;
		public ComboBox cboMIPBoard;
		public CheckBox chkMIPEnabled;
		public ComboBox cboMIPServo;
		private Label label9;
		private Label label11;
		public ComboBox cboOverheadFWDBoard;
		public CheckBox chkOverheadFWDEnabled;
		public ComboBox cboOverheadFWDServo1;
		private Label label10;
		private TabPage tabEFIS;
		private PictureBox pictureBox1;
		private RadioButton rdoCPT;
		private RadioButton rdoFO;
		private Button btnCduDetect;
		public ComboBox cboCDUCpt;
		private Label label13;
		private TabPage tabMCP;
		private Label label14;
		private DomainUpDown CRS1Gain;
		private DomainUpDown CRS1Clicks;
		public ComboBox cboOverheadFWDServo2;
		private Label label15;
		private GroupBox groupBox2;
		private GroupBox groupBox1;
		public CheckBox chkOverheadAFTEnabled;
		private Label label16;
		public ComboBox cboOverheadAFTServo;
		public ComboBox cboOverheadAFTBoard;
		private Label label17;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			OkButton = new Button();
			CancelButton = new Button();
			emptyScript = new CheckBox();
			cboEFISCpt = new ComboBox();
			label1 = new Label();
			brightness = new TrackBar();
			label2 = new Label();
			btnComIdentify = new Button();
			label3 = new Label();
			label4 = new Label();
			btnNavIdentify = new Button();
			label5 = new Label();
			btnAdfIdentify = new Button();
			cboCOMCpt = new ComboBox();
			cboNAVCpt = new ComboBox();
			cboADFCpt = new ComboBox();
			cboASPCpt = new ComboBox();
			label6 = new Label();
			label7 = new Label();
			chkASPIDC = new CheckBox();
			btnAspDetect = new Button();
			btnDetectEFIS = new Button();
			lblInfo = new Label();
			cboPedestalServo = new ComboBox();
			label8 = new Label();
			tabControl1 = new TabControl();
			tabPanels = new TabPage();
			btnCduDetect = new Button();
			cboCDUCpt = new ComboBox();
			label13 = new Label();
			tabMCP = new TabPage();
			label14 = new Label();
			CRS1Gain = new DomainUpDown();
			CRS1Clicks = new DomainUpDown();
			tabEFIS = new TabPage();
			rdoCPT = new RadioButton();
			rdoFO = new RadioButton();
			pictureBox1 = new PictureBox();
			tabPedestal = new TabPage();
			tabMIP = new TabPage();
			label12 = new Label();
			cboMIPBoard = new ComboBox();
			chkMIPEnabled = new CheckBox();
			cboMIPServo = new ComboBox();
			label9 = new Label();
			tabOverhead = new TabPage();
			groupBox2 = new GroupBox();
			chkOverheadFWDEnabled = new CheckBox();
			label10 = new Label();
			cboOverheadFWDServo2 = new ComboBox();
			cboOverheadFWDServo1 = new ComboBox();
			label15 = new Label();
			cboOverheadFWDBoard = new ComboBox();
			label11 = new Label();
			groupBox1 = new GroupBox();
			chkOverheadAFTEnabled = new CheckBox();
			label16 = new Label();
			cboOverheadAFTServo = new ComboBox();
			cboOverheadAFTBoard = new ComboBox();
			label17 = new Label();
			((ISupportInitialize)brightness).BeginInit();
			tabControl1.SuspendLayout();
			tabPanels.SuspendLayout();
			tabMCP.SuspendLayout();
			tabEFIS.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			tabPedestal.SuspendLayout();
			tabMIP.SuspendLayout();
			tabOverhead.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// OkButton
			OkButton.DialogResult = DialogResult.OK;
			OkButton.Location = new Point(350, 501);
			OkButton.Name = "";
			OkButton.Size = new Size(75, 23);
			OkButton.TabIndex = 0;
			OkButton.Text = "";
			OkButton.UseVisualStyleBackColor = true;
			// CancelButton
			CancelButton.DialogResult = DialogResult.Cancel;
			CancelButton.Location = new Point(441, 501);
			CancelButton.Name = "";
			CancelButton.Size = new Size(75, 23);
			CancelButton.TabIndex = 1;
			CancelButton.Text = "";
			CancelButton.UseVisualStyleBackColor = true;
			// emptyScript
			emptyScript.AutoSize = true;
			emptyScript.Location = new Point(12, 12);
			emptyScript.Name = "";
			emptyScript.Size = new Size(145, 21);
			emptyScript.TabIndex = 2;
			emptyScript.Text = "";
			emptyScript.UseVisualStyleBackColor = true;
			// cboEFISCpt
			cboEFISCpt.FormattingEnabled = true;
			cboEFISCpt.Location = new Point(63, 32);
			cboEFISCpt.Name = "";
			cboEFISCpt.Size = new Size(100, 24);
			cboEFISCpt.TabIndex = 3;
			// label1
			label1.AutoSize = true;
			label1.Location = new Point(6, 35);
			label1.Name = "";
			label1.Size = new Size(37, 17);
			label1.TabIndex = 4;
			label1.Text = "";
			// brightness
			brightness.Location = new Point(177, 442);
			brightness.Margin = new Padding(4);
			brightness.Maximum = 100;
			brightness.Name = "";
			brightness.Size = new Size(329, 56);
			brightness.TabIndex = 22;
			// label2
			label2.AutoSize = true;
			label2.Location = new Point(13, 442);
			label2.Margin = new Padding(4, 0, 4, 0);
			label2.Name = "";
			label2.Size = new Size(124, 17);
			label2.TabIndex = 23;
			label2.Text = "";
			// btnComIdentify
			btnComIdentify.Location = new Point(174, 62);
			btnComIdentify.Name = "";
			btnComIdentify.Size = new Size(75, 23);
			btnComIdentify.TabIndex = 24;
			btnComIdentify.Text = "";
			btnComIdentify.UseVisualStyleBackColor = true;
			// label3
			label3.AutoSize = true;
			label3.Location = new Point(6, 66);
			label3.Name = "";
			label3.Size = new Size(50, 17);
			label3.TabIndex = 25;
			label3.Text = "";
			// label4
			label4.AutoSize = true;
			label4.Location = new Point(6, 95);
			label4.Name = "";
			label4.Size = new Size(36, 17);
			label4.TabIndex = 28;
			label4.Text = "";
			// btnNavIdentify
			btnNavIdentify.Location = new Point(174, 91);
			btnNavIdentify.Name = "";
			btnNavIdentify.Size = new Size(75, 23);
			btnNavIdentify.TabIndex = 27;
			btnNavIdentify.Text = "";
			btnNavIdentify.UseVisualStyleBackColor = true;
			// label5
			label5.AutoSize = true;
			label5.Location = new Point(6, 124);
			label5.Name = "";
			label5.Size = new Size(35, 17);
			label5.TabIndex = 31;
			label5.Text = "";
			// btnAdfIdentify
			btnAdfIdentify.Location = new Point(174, 120);
			btnAdfIdentify.Name = "";
			btnAdfIdentify.Size = new Size(75, 23);
			btnAdfIdentify.TabIndex = 30;
			btnAdfIdentify.Text = "";
			btnAdfIdentify.UseVisualStyleBackColor = true;
			// cboCOMCpt
			cboCOMCpt.FormattingEnabled = true;
			cboCOMCpt.Location = new Point(63, 62);
			cboCOMCpt.Name = "";
			cboCOMCpt.Size = new Size(100, 24);
			cboCOMCpt.TabIndex = 32;
			// cboNAVCpt
			cboNAVCpt.FormattingEnabled = true;
			cboNAVCpt.Location = new Point(63, 90);
			cboNAVCpt.Name = "";
			cboNAVCpt.Size = new Size(100, 24);
			cboNAVCpt.TabIndex = 33;
			// cboADFCpt
			cboADFCpt.FormattingEnabled = true;
			cboADFCpt.Location = new Point(63, 120);
			cboADFCpt.Name = "";
			cboADFCpt.Size = new Size(100, 24);
			cboADFCpt.TabIndex = 34;
			// cboASPCpt
			cboASPCpt.FormattingEnabled = true;
			cboASPCpt.Location = new Point(63, 150);
			cboASPCpt.Name = "";
			cboASPCpt.Size = new Size(100, 24);
			cboASPCpt.TabIndex = 36;
			// label6
			label6.AutoSize = true;
			label6.Location = new Point(6, 154);
			label6.Name = "";
			label6.Size = new Size(35, 17);
			label6.TabIndex = 35;
			label6.Text = "";
			// label7
			label7.AutoSize = true;
			label7.Location = new Point(75, 8);
			label7.Name = "";
			label7.Size = new Size(74, 17);
			label7.TabIndex = 37;
			label7.Text = "";
			// chkASPIDC
			chkASPIDC.AutoSize = true;
			chkASPIDC.Location = new Point(257, 152);
			chkASPIDC.Name = "";
			chkASPIDC.Size = new Size(130, 21);
			chkASPIDC.TabIndex = 38;
			chkASPIDC.Text = "";
			chkASPIDC.UseVisualStyleBackColor = true;
			// btnAspDetect
			btnAspDetect.Location = new Point(174, 150);
			btnAspDetect.Name = "";
			btnAspDetect.Size = new Size(75, 23);
			btnAspDetect.TabIndex = 39;
			btnAspDetect.Text = "";
			btnAspDetect.UseVisualStyleBackColor = true;
			// btnDetectEFIS
			btnDetectEFIS.Location = new Point(174, 32);
			btnDetectEFIS.Name = "";
			btnDetectEFIS.Size = new Size(75, 23);
			btnDetectEFIS.TabIndex = 40;
			btnDetectEFIS.Text = "";
			btnDetectEFIS.UseVisualStyleBackColor = true;
			// lblInfo
			lblInfo.AutoSize = true;
			lblInfo.Location = new Point(272, 32);
			lblInfo.Name = "";
			lblInfo.Size = new Size(46, 17);
			lblInfo.TabIndex = 41;
			lblInfo.Text = "";
			// cboPedestalServo
			cboPedestalServo.FormattingEnabled = true;
			cboPedestalServo.Location = new Point(91, 9);
			cboPedestalServo.Name = "";
			cboPedestalServo.Size = new Size(143, 24);
			cboPedestalServo.TabIndex = 43;
			// label8
			label8.AutoSize = true;
			label8.Location = new Point(6, 12);
			label8.Name = "";
			label8.Size = new Size(79, 17);
			label8.TabIndex = 44;
			label8.Text = "";
			// tabControl1
			tabControl1.Controls.Add(tabPanels);
			tabControl1.Controls.Add(tabMCP);
			tabControl1.Controls.Add(tabEFIS);
			tabControl1.Controls.Add(tabPedestal);
			tabControl1.Controls.Add(tabMIP);
			tabControl1.Controls.Add(tabOverhead);
			tabControl1.Location = new Point(12, 43);
			tabControl1.Name = "";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size(504, 392);
			tabControl1.TabIndex = 46;
			tabControl1.Visible = false;
			// tabPanels
			tabPanels.Controls.Add(btnCduDetect);
			tabPanels.Controls.Add(cboCDUCpt);
			tabPanels.Controls.Add(label13);
			tabPanels.Controls.Add(label1);
			tabPanels.Controls.Add(cboEFISCpt);
			tabPanels.Controls.Add(btnComIdentify);
			tabPanels.Controls.Add(label3);
			tabPanels.Controls.Add(lblInfo);
			tabPanels.Controls.Add(btnNavIdentify);
			tabPanels.Controls.Add(btnDetectEFIS);
			tabPanels.Controls.Add(label4);
			tabPanels.Controls.Add(btnAspDetect);
			tabPanels.Controls.Add(btnAdfIdentify);
			tabPanels.Controls.Add(chkASPIDC);
			tabPanels.Controls.Add(label5);
			tabPanels.Controls.Add(label7);
			tabPanels.Controls.Add(cboCOMCpt);
			tabPanels.Controls.Add(cboASPCpt);
			tabPanels.Controls.Add(cboNAVCpt);
			tabPanels.Controls.Add(label6);
			tabPanels.Controls.Add(cboADFCpt);
			tabPanels.Location = new Point(4, 25);
			tabPanels.Name = "";
			tabPanels.Padding = new Padding(3);
			tabPanels.Size = new Size(496, 363);
			tabPanels.TabIndex = 0;
			tabPanels.Text = "";
			tabPanels.UseVisualStyleBackColor = true;
			// btnCduDetect
			btnCduDetect.Location = new Point(174, 180);
			btnCduDetect.Name = "";
			btnCduDetect.Size = new Size(75, 23);
			btnCduDetect.TabIndex = 44;
			btnCduDetect.Text = "";
			btnCduDetect.UseVisualStyleBackColor = true;
			// cboCDUCpt
			cboCDUCpt.FormattingEnabled = true;
			cboCDUCpt.Location = new Point(63, 180);
			cboCDUCpt.Name = "";
			cboCDUCpt.Size = new Size(100, 24);
			cboCDUCpt.TabIndex = 43;
			// label13
			label13.AutoSize = true;
			label13.Location = new Point(6, 184);
			label13.Name = "";
			label13.Size = new Size(37, 17);
			label13.TabIndex = 42;
			label13.Text = "";
			// tabMCP
			tabMCP.Controls.Add(label14);
			tabMCP.Controls.Add(CRS1Gain);
			tabMCP.Controls.Add(CRS1Clicks);
			tabMCP.Location = new Point(4, 25);
			tabMCP.Name = "";
			tabMCP.Padding = new Padding(3);
			tabMCP.Size = new Size(496, 363);
			tabMCP.TabIndex = 5;
			tabMCP.Text = "";
			tabMCP.UseVisualStyleBackColor = true;
			// label14
			label14.AutoSize = true;
			label14.Location = new Point(6, 105);
			label14.Name = "";
			label14.Size = new Size(44, 17);
			label14.TabIndex = 2;
			label14.Text = "";
			// CRS1Gain
			CRS1Gain.Items.Add("");
			CRS1Gain.Items.Add("");
			CRS1Gain.Items.Add("");
			CRS1Gain.Items.Add("");
			CRS1Gain.Items.Add("");
			CRS1Gain.Items.Add("");
			CRS1Gain.Items.Add("");
			CRS1Gain.Items.Add("");
			CRS1Gain.Location = new Point(182, 103);
			CRS1Gain.Name = "";
			CRS1Gain.Size = new Size(120, 22);
			CRS1Gain.TabIndex = 1;
			CRS1Gain.Text = "";
			// CRS1Clicks
			CRS1Clicks.Items.Add("");
			CRS1Clicks.Items.Add("");
			CRS1Clicks.Items.Add("");
			CRS1Clicks.Items.Add("");
			CRS1Clicks.Items.Add("");
			CRS1Clicks.Items.Add("");
			CRS1Clicks.Items.Add("");
			CRS1Clicks.Items.Add("");
			CRS1Clicks.Location = new Point(56, 103);
			CRS1Clicks.Name = "";
			CRS1Clicks.Size = new Size(120, 22);
			CRS1Clicks.TabIndex = 0;
			CRS1Clicks.Text = "";
			// tabEFIS
			tabEFIS.Controls.Add(rdoCPT);
			tabEFIS.Controls.Add(rdoFO);
			tabEFIS.Controls.Add(pictureBox1);
			tabEFIS.Location = new Point(4, 25);
			tabEFIS.Name = "";
			tabEFIS.Size = new Size(496, 363);
			tabEFIS.TabIndex = 4;
			tabEFIS.Text = "";
			tabEFIS.UseVisualStyleBackColor = true;
			// rdoCPT
			rdoCPT.AutoSize = true;
			rdoCPT.Checked = true;
			rdoCPT.Location = new Point(53, 336);
			rdoCPT.Name = "";
			rdoCPT.Size = new Size(77, 21);
			rdoCPT.TabIndex = 2;
			rdoCPT.TabStop = true;
			rdoCPT.Text = "";
			rdoCPT.UseVisualStyleBackColor = true;
			// rdoFO
			rdoFO.AutoSize = true;
			rdoFO.Location = new Point(343, 336);
			rdoFO.Name = "";
			rdoFO.Size = new Size(52, 21);
			rdoFO.TabIndex = 1;
			rdoFO.Text = "";
			rdoFO.UseVisualStyleBackColor = true;
			// pictureBox1
			pictureBox1.InitialImage = null;
			pictureBox1.Location = new Point(3, 3);
			pictureBox1.Name = "";
			pictureBox1.Size = new Size(487, 316);
			pictureBox1.TabIndex = 0;
			pictureBox1.TabStop = false;
			// tabPedestal
			tabPedestal.Controls.Add(label8);
			tabPedestal.Controls.Add(cboPedestalServo);
			tabPedestal.Location = new Point(4, 25);
			tabPedestal.Name = "";
			tabPedestal.Padding = new Padding(3);
			tabPedestal.Size = new Size(496, 363);
			tabPedestal.TabIndex = 1;
			tabPedestal.Text = "";
			tabPedestal.UseVisualStyleBackColor = true;
			// tabMIP
			tabMIP.Controls.Add(label12);
			tabMIP.Controls.Add(cboMIPBoard);
			tabMIP.Controls.Add(chkMIPEnabled);
			tabMIP.Controls.Add(cboMIPServo);
			tabMIP.Controls.Add(label9);
			tabMIP.Location = new Point(4, 25);
			tabMIP.Name = "";
			tabMIP.Size = new Size(496, 363);
			tabMIP.TabIndex = 2;
			tabMIP.Text = "";
			tabMIP.UseVisualStyleBackColor = true;
			// label12
			label12.AutoSize = true;
			label12.Location = new Point(3, 27);
			label12.Name = "";
			label12.Size = new Size(139, 17);
			label12.TabIndex = 51;
			label12.Text = "";
			// cboMIPBoard
			cboMIPBoard.FormattingEnabled = true;
			cboMIPBoard.Location = new Point(148, 24);
			cboMIPBoard.Name = "";
			cboMIPBoard.Size = new Size(78, 24);
			cboMIPBoard.TabIndex = 50;
			// chkMIPEnabled
			chkMIPEnabled.AutoSize = true;
			chkMIPEnabled.Location = new Point(3, 3);
			chkMIPEnabled.Name = "";
			chkMIPEnabled.Size = new Size(74, 21);
			chkMIPEnabled.TabIndex = 46;
			chkMIPEnabled.Text = "";
			chkMIPEnabled.UseVisualStyleBackColor = true;
			// cboMIPServo
			cboMIPServo.FormattingEnabled = true;
			cboMIPServo.Location = new Point(322, 24);
			cboMIPServo.Name = "";
			cboMIPServo.Size = new Size(78, 24);
			cboMIPServo.TabIndex = 43;
			// label9
			label9.AutoSize = true;
			label9.Location = new Point(237, 27);
			label9.Name = "";
			label9.Size = new Size(79, 17);
			label9.TabIndex = 44;
			label9.Text = "";
			// tabOverhead
			tabOverhead.Controls.Add(groupBox2);
			tabOverhead.Controls.Add(groupBox1);
			tabOverhead.Location = new Point(4, 25);
			tabOverhead.Name = "";
			tabOverhead.Size = new Size(496, 363);
			tabOverhead.TabIndex = 3;
			tabOverhead.Text = "";
			tabOverhead.UseVisualStyleBackColor = true;
			// groupBox2
			groupBox2.Controls.Add(chkOverheadFWDEnabled);
			groupBox2.Controls.Add(label10);
			groupBox2.Controls.Add(cboOverheadFWDServo2);
			groupBox2.Controls.Add(cboOverheadFWDServo1);
			groupBox2.Controls.Add(label15);
			groupBox2.Controls.Add(cboOverheadFWDBoard);
			groupBox2.Controls.Add(label11);
			groupBox2.Location = new Point(6, 3);
			groupBox2.Name = "";
			groupBox2.Size = new Size(484, 149);
			groupBox2.TabIndex = 53;
			groupBox2.TabStop = false;
			groupBox2.Text = "";
			// chkOverheadFWDEnabled
			chkOverheadFWDEnabled.AutoSize = true;
			chkOverheadFWDEnabled.Location = new Point(6, 21);
			chkOverheadFWDEnabled.Name = "";
			chkOverheadFWDEnabled.Size = new Size(74, 21);
			chkOverheadFWDEnabled.TabIndex = 47;
			chkOverheadFWDEnabled.Text = "";
			chkOverheadFWDEnabled.UseVisualStyleBackColor = true;
			// label10
			label10.AutoSize = true;
			label10.Location = new Point(53, 84);
			label10.Name = "";
			label10.Size = new Size(91, 17);
			label10.TabIndex = 44;
			label10.Text = "";
			// cboOverheadFWDServo2
			cboOverheadFWDServo2.FormattingEnabled = true;
			cboOverheadFWDServo2.Location = new Point(151, 111);
			cboOverheadFWDServo2.Name = "";
			cboOverheadFWDServo2.Size = new Size(78, 24);
			cboOverheadFWDServo2.TabIndex = 50;
			// cboOverheadFWDServo1
			cboOverheadFWDServo1.FormattingEnabled = true;
			cboOverheadFWDServo1.Location = new Point(151, 81);
			cboOverheadFWDServo1.Name = "";
			cboOverheadFWDServo1.Size = new Size(78, 24);
			cboOverheadFWDServo1.TabIndex = 43;
			// label15
			label15.AutoSize = true;
			label15.Location = new Point(53, 114);
			label15.Name = "";
			label15.Size = new Size(91, 17);
			label15.TabIndex = 51;
			label15.Text = "";
			// cboOverheadFWDBoard
			cboOverheadFWDBoard.FormattingEnabled = true;
			cboOverheadFWDBoard.Location = new Point(151, 42);
			cboOverheadFWDBoard.Name = "";
			cboOverheadFWDBoard.Size = new Size(78, 24);
			cboOverheadFWDBoard.TabIndex = 48;
			// label11
			label11.AutoSize = true;
			label11.Location = new Point(6, 45);
			label11.Name = "";
			label11.Size = new Size(139, 17);
			label11.TabIndex = 49;
			label11.Text = "";
			// groupBox1
			groupBox1.Controls.Add(chkOverheadAFTEnabled);
			groupBox1.Controls.Add(label16);
			groupBox1.Controls.Add(cboOverheadAFTServo);
			groupBox1.Controls.Add(cboOverheadAFTBoard);
			groupBox1.Controls.Add(label17);
			groupBox1.Location = new Point(6, 158);
			groupBox1.Name = "";
			groupBox1.Size = new Size(484, 121);
			groupBox1.TabIndex = 52;
			groupBox1.TabStop = false;
			groupBox1.Text = "";
			// chkOverheadAFTEnabled
			chkOverheadAFTEnabled.AutoSize = true;
			chkOverheadAFTEnabled.Location = new Point(6, 21);
			chkOverheadAFTEnabled.Name = "";
			chkOverheadAFTEnabled.Size = new Size(74, 21);
			chkOverheadAFTEnabled.TabIndex = 52;
			chkOverheadAFTEnabled.Text = "";
			chkOverheadAFTEnabled.UseVisualStyleBackColor = true;
			// label16
			label16.AutoSize = true;
			label16.Location = new Point(65, 84);
			label16.Name = "";
			label16.Size = new Size(79, 17);
			label16.TabIndex = 51;
			label16.Text = "";
			// cboOverheadAFTServo
			cboOverheadAFTServo.FormattingEnabled = true;
			cboOverheadAFTServo.Location = new Point(151, 81);
			cboOverheadAFTServo.Name = "";
			cboOverheadAFTServo.Size = new Size(78, 24);
			cboOverheadAFTServo.TabIndex = 50;
			// cboOverheadAFTBoard
			cboOverheadAFTBoard.FormattingEnabled = true;
			cboOverheadAFTBoard.Location = new Point(151, 42);
			cboOverheadAFTBoard.Name = "";
			cboOverheadAFTBoard.Size = new Size(78, 24);
			cboOverheadAFTBoard.TabIndex = 53;
			// label17
			label17.AutoSize = true;
			label17.Location = new Point(6, 45);
			label17.Name = "";
			label17.Size = new Size(139, 17);
			label17.TabIndex = 54;
			label17.Text = "";
			// CommandSerializer
			this.AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(528, 533);
			ControlBox = false;
			this.Controls.Add(tabControl1);
			this.Controls.Add(brightness);
			this.Controls.Add(label2);
			this.Controls.Add(emptyScript);
			this.Controls.Add(CancelButton);
			this.Controls.Add(OkButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "";
			ShowInTaskbar = false;
			this.Text = "";
			((ISupportInitialize)brightness).EndInit();
			tabControl1.ResumeLayout(false);
			tabPanels.ResumeLayout(false);
			tabPanels.PerformLayout();
			tabMCP.ResumeLayout(false);
			tabMCP.PerformLayout();
			tabEFIS.ResumeLayout(false);
			tabEFIS.PerformLayout();
			((ISupportInitialize)pictureBox1).EndInit();
			tabPedestal.ResumeLayout(false);
			tabPedestal.PerformLayout();
			tabMIP.ResumeLayout(false);
			tabMIP.PerformLayout();
			tabOverhead.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
