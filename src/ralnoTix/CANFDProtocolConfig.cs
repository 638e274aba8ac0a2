/*
 * Edits the CAN FD bit timing for the arbitration and data phases in a dialog and hands the result
 * back through the ConfigUpdated event. The constructor copies a CANFDProtocolParam into text
 * boxes. Typing a baud rate or sample point recomputes the read-only BS1, BS2 and BRP boxes from
 * an 80,000,000 clock. OK parses all ten boxes into a new CANFDProtocolParam and Cancel sends an
 * empty one. Both raise ConfigUpdated with error and quit flags and then close the form.
 */
using System;
using System.Windows.Forms;

namespace ralnoTix
{
    /// <summary>
    /// Arbitration-phase boxes use the N prefix and data-phase boxes the D prefix, matching the
    /// CANFDProtocolParam members they map to.
    /// </summary>
    public class CANFDProtocolConfig : Form
    {
        /// <summary>
        /// Raised once per OK or Cancel click, right before Close; subscribers read IsQuit and
        /// ErrorOccurred to decide whether DataReturned holds edited values.
        /// </summary>
        public event ConfigUpdateHandler ConfigUpdated; // can send data to program main-form

        // Constructor
        public CANFDProtocolConfig(String portName, CANFDProtocolParam param)
        {
            // The TextChanged handlers are wired from here on, so the assignments below already
            // run the recompute handlers.
            InitializeComponent();

            this.textNBS1.Text = param.NBS1.ToString();
            this.textNBS2.Text = param.NBS2.ToString();
            this.textNBRP.Text = param.NBRP.ToString();
            // Assigning the baud rate raises cbArbitrationBaudrate_Changed while the sample-point
            // box is still empty, so it first computes with a sample point of 0. The next line
            // recomputes with the real sample point, replacing the BS1, BS2 and BRP just loaded
            // from param.
            this.textNBaudRate.Text = param.NbaudRate.ToString();
            this.textNSamplePoint.Text = param.NSamplePoint.ToString();


            this.textDBS1.Text = param.DBS1.ToString();
            this.textDBS2.Text = param.DBS2.ToString();
            this.textDBRP.Text = param.DBRP.ToString();
            // Same sequence for the data phase: the baud rate and then the sample point each
            // trigger a handler that replaces the DBS1, DBS2 and DBRP shown.
            this.textDBaudRate.Text = param.DbaudRate.ToString();
            this.textDSamplePoint.Text = param.DSamplePoint.ToString();
        }

        private void SettingForm_Load(object sender, EventArgs e)
        {

        }

        private void cbPortName_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtBaudRate_TextChanged(object sender, EventArgs e)
        {

        }

        private void cbDataBits_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reports quit without error and a freshly constructed CANFDProtocolParam, so the
        /// subscriber has no edited values to apply.
        /// </summary>
        private void CANFD_Protocol_Config_Cancel_Click(object sender, EventArgs e)
        {
            // generate event --> notify main-form
            ConfigUpdateEventArgs args = new ConfigUpdateEventArgs(new CANFDProtocolParam(), false, true);
            ConfigUpdated(this, args);
            Close();
        }

        private void CANFD_Protocol_Config_OK_Click(object sender, EventArgs e)
        {
            // Keeps its constructed values unless every box parses, because fields are copied only
            // after all ten conversions succeed.
            CANFDProtocolParam data = new CANFDProtocolParam();
            ConfigUpdateEventArgs args;
            // Convert.ToInt32 throws on empty, non-numeric or out-of-range text; any such failure
            // lands in the catch and is reported as error and quit together.
            try
            {
                int NBS1 = Convert.ToInt32(textNBS1.Text.Trim());
                int NBS2 = Convert.ToInt32(textNBS2.Text.Trim());
                int NBRP = Convert.ToInt32(textNBRP.Text.Trim());
                int NBaudRate = Convert.ToInt32(textNBaudRate.Text.Trim());
                int NSamplePoint = Convert.ToInt32(textNSamplePoint.Text.Trim());

                int DBS1 = Convert.ToInt32(textDBS1.Text.Trim());
                int DBS2 = Convert.ToInt32(textDBS2.Text.Trim());
                int DBRP = Convert.ToInt32(textDBRP.Text.Trim());
                int DBaudRate = Convert.ToInt32(textDBaudRate.Text.Trim());
                int DSamplePoint = Convert.ToInt32(textDSamplePoint.Text.Trim());

                data.NBS1 = NBS1;
                data.NBS2 = NBS2;
                data.NBRP = NBRP;
                data.NbaudRate = NBaudRate;
                data.NSamplePoint = NSamplePoint;

                data.DBS1 = DBS1;
                data.DBS2 = DBS2;
                data.DBRP = DBRP;
                data.DbaudRate = DBaudRate;
                data.DSamplePoint = DSamplePoint;

                // generate event --> notify main-form
                args = new ConfigUpdateEventArgs(data, false, false);
            }
            catch
            {
                // generate event --> notify main-form
                args = new ConfigUpdateEventArgs(data, true, true);
            }
            // Reached on both the success and the failure path, so the subscriber learns the
            // outcome before Close.
            ConfigUpdated(this, args);
            
            Close();    
        }
        /// <summary>
        /// Derives arbitration BS1, BS2 and BRP from the baud rate and a sample point given in
        /// whole percent. Example: 500000 baud at 80 gives Time_q 160, BS1 128, BS2 32 and i 0. The
        /// boxes then show 126, 31 and 0, matching 80M/(1*(126+31+3)) = 500000.
        /// </summary>
        private void cbArbitrationBaudrate_Changed(object sender, EventArgs e)
        {
            int BS1, BS2;
            int i = 0;  
            int j1 = 0;
            int j2 = 0;
            int Time_q = 0;

            int CANFDSpeed = 500000;
            int CANSamplePoint = 0;
            // TryParse stores 0 when the text does not parse, replacing the 500000 start value.
            // Time_q then stays 0 and the clamps below produce 0, 0, 0.
            Int32.TryParse(textNBaudRate.Text, out CANFDSpeed); // 转换为整数的安全方法
            if (CANFDSpeed > 0)
            {
                // Time quanta per bit at an 80 MHz clock before prescaling; integer division drops
                // any remainder.
                Time_q = 80000000 / CANFDSpeed;
            }
            Int32.TryParse(textNSamplePoint.Text, out CANSamplePoint);
            BS1 = (Time_q * CANSamplePoint) / 100;
            BS2 = Time_q - BS1;
            // i comes from the larger quotient, so dividing by i+1 brings BS1 within 255 and BS2
            // within 127. For example, 125000 baud at 80 gives BS1 512, BS2 128, j1 2 and j2 1, so
            // i is 2, BS1 becomes 170 and BS2 becomes 42.
            j1 = BS1 / 255;
            j2 = BS2 / 127;
            if (j1 > j2)
                i = j1;
            else
                i = j2;
            // BRP is capped at 511, the range shown in the labels; past that, the upper clamps
            // below cut BS1 and BS2 instead.
            if (i > 511)
                i = 511;
            BS1 = BS1 / (i + 1);
            BS2 = BS2 / (i + 1);
            // The lower clamps keep the displayed values non-negative after the offsets of 2 and 1
            // are subtracted.
            if (BS1 > 255) BS1 = 255;
            if (BS1 < 2) BS1 = 2;
            if (BS2 > 127) BS2 = 127;
            if (BS2 < 1) BS2 = 1;

            // The offsets match the label formulas, where a bit is (BS1+2)+(BS2+1) quanta, that is
            // BS1+BS2+3.
            textNBS1.Text = Convert.ToString(BS1 - 2);
            textNBS2.Text = Convert.ToString(BS2 - 1);
            textNBRP.Text = Convert.ToString(i);
        }

        /// <summary>
        /// Same derivation for the data phase, with ranges BS1 0..31, BS2 0..15 and BRP 0..31.
        /// Example: 2000000 baud at 75 gives Time_q 40, BS1 30, BS2 10 and i 0, shown as 28, 9 and
        /// 0.
        /// </summary>
        private void cbDataBaudrate_Changed(object sender, EventArgs e)
        {
            int BS1, BS2;
            int i = 0;  
            int j1 = 0;
            int j2 = 0;
            int Time_q = 0;

            int CANFDSpeed = 2000000;
            int CANSamplePoint = 0;
            // An unparsable entry gives 0 here as well, which leads to 0, 0, 0 in the boxes.
            Int32.TryParse(textDBaudRate.Text, out CANFDSpeed); // 转换为整数的安全方法
            if (CANFDSpeed > 0)
            {
                Time_q = 80000000 / CANFDSpeed;
            }
            Int32.TryParse(textDSamplePoint.Text, out CANSamplePoint);

            BS1 = (Time_q * CANSamplePoint) / 100;
            BS2 = Time_q - BS1;
            // Divisors 31 and 15 are the data-phase maxima, used in place of 255 and 127.
            j1 = BS1 / 31;
            j2 = BS2 / 15;
            if (j1 > j2)
                i = j1;
            else
                i = j2;
            if (i > 31)
                i = 31;
            BS1 = BS1 / (i + 1);
            BS2 = BS2 / (i + 1);
            if (BS1 > 31) BS1 = 31;
            if (BS1 < 2) BS1 = 2;
            if (BS2 > 15) BS2 = 15;
            if (BS2 < 1) BS2 = 1;
            textDBS1.Text = Convert.ToString(BS1 - 2);
            textDBS2.Text = Convert.ToString(BS2 - 1);
            textDBRP.Text = Convert.ToString(i);
        }

        /// <summary>
        /// Identical to cbArbitrationBaudrate_Changed, so editing either arbitration box gives the
        /// same result; a change to the formula has to be made in both.
        /// </summary>
        private void cbArbitrationSamplepoint_Changed(object sender, EventArgs e)
        {
            int BS1, BS2;
            int i = 0;
            int j1 = 0;
            int j2 = 0;
            int Time_q = 0;

            int CANFDSpeed = 500000;
            int CANSamplePoint = 0;
            Int32.TryParse(textNBaudRate.Text, out CANFDSpeed); // 转换为整数的安全方法
            if (CANFDSpeed > 0)
            {
                Time_q = 80000000 / CANFDSpeed;
            }
            Int32.TryParse(textNSamplePoint.Text, out CANSamplePoint);
            BS1 = (Time_q * CANSamplePoint) / 100;
            BS2 = Time_q - BS1;
            j1 = BS1 / 255;
            j2 = BS2 / 127;
            if (j1 > j2)
                i = j1;
            else
                i = j2;
            if (i > 511)
                i = 511;
            BS1 = BS1 / (i + 1);
            BS2 = BS2 / (i + 1);
            if (BS1 > 255) BS1 = 255;
            if (BS1 < 2) BS1 = 2;
            if (BS2 > 127) BS2 = 127;
            if (BS2 < 1) BS2 = 1;

            textNBS1.Text = Convert.ToString(BS1 - 2);
            textNBS2.Text = Convert.ToString(BS2 - 1);
            textNBRP.Text = Convert.ToString(i);
        }

        /// <summary>
        /// Identical to cbDataBaudrate_Changed; keep the two in step when changing the data-phase
        /// formula.
        /// </summary>
        private void cbDataSamplepoint_Changed(object sender, EventArgs e)
        {
            int BS1, BS2;
            int i = 0;  
            int j1 = 0;
            int j2 = 0;
            int Time_q = 0;

            int CANFDSpeed = 2000000;
            int CANSamplePoint = 0;
            Int32.TryParse(textDBaudRate.Text, out CANFDSpeed); // 转换为整数的安全方法
            if (CANFDSpeed > 0)
            {
                Time_q = 80000000 / CANFDSpeed;
            }
            Int32.TryParse(textDSamplePoint.Text, out CANSamplePoint);

            BS1 = (Time_q * CANSamplePoint) / 100;
            BS2 = Time_q - BS1;
            j1 = BS1 / 31;
            j2 = BS2 / 15;
            if (j1 > j2)
                i = j1;
            else
                i = j2;
            if (i > 31)
                i = 31;
            BS1 = BS1 / (i + 1);
            BS2 = BS2 / (i + 1);
            if (BS1 > 31) BS1 = 31;
            if (BS1 < 2) BS1 = 2;
            if (BS2 > 15) BS2 = 15;
            if (BS2 < 1) BS2 = 1;
            textDBS1.Text = Convert.ToString(BS1 - 2);
            textDBS2.Text = Convert.ToString(BS2 - 1);
            textDBRP.Text = Convert.ToString(i);
        }
        #region - DEFINES & INITIALIZES-
        private Button CANFD_Protocol_Config_OK;
        private Button CANFD_Protocol_Config_Cancel;
        private GroupBox groupArbitration;
        /// <summary>
        /// Only the sample-point and baud-rate boxes are editable; the BS1, BS2 and BRP boxes are
        /// read-only and written by the constructor and the recompute handlers.
        /// </summary>
        private TextBox textNSamplePoint;
        private TextBox textNBRP;
        private Label label6;
        private Label label10;
        private TextBox textNBaudRate;
        private Label label7;
        private Label label9;
        private TextBox textNBS2;
        private TextBox textNBS1;
        private Label label8;
        private GroupBox groupData;
        private TextBox textDSamplePoint;
        private TextBox textDBRP;
        private Label label1;
        private Label label2;
        private TextBox textDBaudRate;
        private Label label3;
        private Label label4;
        private TextBox textDBS2;
        private TextBox textDBS1;
        private Label label5;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label17;
        private Label label16;
        private Label label20;
        private Label label19;
        private Label label18;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container when one exists, then lets Form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires each baud-rate and sample-point box to its recompute
        /// handler. The red labels show the allowed ranges and the baud-rate and sample-point
        /// formulas.
        /// </summary>
        private void InitializeComponent()
        {
            this.CANFD_Protocol_Config_OK = new Button();
            this.CANFD_Protocol_Config_Cancel = new Button();
            this.groupArbitration = new GroupBox();
            this.textNSamplePoint = new TextBox();
            this.textNBRP = new TextBox();
            this.label6 = new Label();
            this.label10 = new Label();
            this.textNBaudRate = new TextBox();
            this.label7 = new Label();
            this.label9 = new Label();
            this.textNBS2 = new TextBox();
            this.textNBS1 = new TextBox();
            this.label8 = new Label();
            this.groupData = new GroupBox();
            this.textDSamplePoint = new TextBox();
            this.textDBRP = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.textDBaudRate = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.textDBS2 = new TextBox();
            this.textDBS1 = new TextBox();
            this.label5 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label15 = new Label();
            this.label16 = new Label();
            this.label17 = new Label();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.groupArbitration.SuspendLayout();
            this.groupData.SuspendLayout();
            this.SuspendLayout();
            // 
            // CANFD_Protocol_Config_OK
            // 
            this.CANFD_Protocol_Config_OK.Location = new System.Drawing.Point(397, 341);
            this.CANFD_Protocol_Config_OK.Name = "CANFD_Protocol_Config_OK";
            this.CANFD_Protocol_Config_OK.Size = new System.Drawing.Size(87, 35);
            this.CANFD_Protocol_Config_OK.TabIndex = 7;
            this.CANFD_Protocol_Config_OK.Text = "OK";
            this.CANFD_Protocol_Config_OK.UseVisualStyleBackColor = true;
            this.CANFD_Protocol_Config_OK.Click += new EventHandler(this.CANFD_Protocol_Config_OK_Click);
            // 
            // CANFD_Protocol_Config_Cancel
            // 
            this.CANFD_Protocol_Config_Cancel.Location = new System.Drawing.Point(44, 341);
            this.CANFD_Protocol_Config_Cancel.Name = "CANFD_Protocol_Config_Cancel";
            this.CANFD_Protocol_Config_Cancel.Size = new System.Drawing.Size(87, 35);
            this.CANFD_Protocol_Config_Cancel.TabIndex = 7;
            this.CANFD_Protocol_Config_Cancel.Text = "Cancel";
            this.CANFD_Protocol_Config_Cancel.UseVisualStyleBackColor = true;
            this.CANFD_Protocol_Config_Cancel.Click += new EventHandler(this.CANFD_Protocol_Config_Cancel_Click);
            // 
            // groupArbitration
            // 
            this.groupArbitration.Controls.Add(this.label15);
            this.groupArbitration.Controls.Add(this.label14);
            this.groupArbitration.Controls.Add(this.label13);
            this.groupArbitration.Controls.Add(this.label12);
            this.groupArbitration.Controls.Add(this.label11);
            this.groupArbitration.Controls.Add(this.textNSamplePoint);
            this.groupArbitration.Controls.Add(this.textNBRP);
            this.groupArbitration.Controls.Add(this.label6);
            this.groupArbitration.Controls.Add(this.label10);
            this.groupArbitration.Controls.Add(this.textNBaudRate);
            this.groupArbitration.Controls.Add(this.label7);
            this.groupArbitration.Controls.Add(this.label9);
            this.groupArbitration.Controls.Add(this.textNBS2);
            this.groupArbitration.Controls.Add(this.textNBS1);
            this.groupArbitration.Controls.Add(this.label8);
            this.groupArbitration.Location = new System.Drawing.Point(12, 30);
            this.groupArbitration.Name = "groupArbitration";
            this.groupArbitration.Size = new System.Drawing.Size(242, 305);
            this.groupArbitration.TabIndex = 37;
            this.groupArbitration.TabStop = false;
            this.groupArbitration.Text = "Arbitration";
            // 
            // textNSamplePoint
            // 
            this.textNSamplePoint.Location = new System.Drawing.Point(134, 270);
            this.textNSamplePoint.Name = "textNSamplePoint";
            this.textNSamplePoint.Size = new System.Drawing.Size(98, 23);
            this.textNSamplePoint.TabIndex = 47;
            this.textNSamplePoint.TextChanged += new EventHandler(this.cbArbitrationSamplepoint_Changed);
            // 
            // textNBRP
            // 
            this.textNBRP.Location = new System.Drawing.Point(134, 162);
            this.textNBRP.Name = "textNBRP";
            this.textNBRP.ReadOnly = true;
            this.textNBRP.Size = new System.Drawing.Size(98, 23);
            this.textNBRP.TabIndex = 45;
            this.textNBRP.TextChanged += new EventHandler(this.textBox2_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 273);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(98, 14);
            this.label6.TabIndex = 46;
            this.label6.Text = "Sample point:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(30, 217);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 14);
            this.label10.TabIndex = 38;
            this.label10.Text = "Baud rate:";
            // 
            // textNBaudRate
            // 
            this.textNBaudRate.Location = new System.Drawing.Point(134, 214);
            this.textNBaudRate.Name = "textNBaudRate";
            this.textNBaudRate.Size = new System.Drawing.Size(98, 23);
            this.textNBaudRate.TabIndex = 39;
            this.textNBaudRate.TextChanged += new EventHandler(this.cbArbitrationBaudrate_Changed);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(84, 171);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 14);
            this.label7.TabIndex = 44;
            this.label7.Text = "BRP:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(84, 57);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 14);
            this.label9.TabIndex = 40;
            this.label9.Text = "BS1:";
            // 
            // textNBS2
            // 
            this.textNBS2.Location = new System.Drawing.Point(134, 107);
            this.textNBS2.Name = "textNBS2";
            this.textNBS2.ReadOnly = true;
            this.textNBS2.Size = new System.Drawing.Size(98, 23);
            this.textNBS2.TabIndex = 43;
            // 
            // textNBS1
            // 
            this.textNBS1.Location = new System.Drawing.Point(134, 54);
            this.textNBS1.Name = "textNBS1";
            this.textNBS1.ReadOnly = true;
            this.textNBS1.Size = new System.Drawing.Size(98, 23);
            this.textNBS1.TabIndex = 41;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(84, 110);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 14);
            this.label8.TabIndex = 42;
            this.label8.Text = "BS2:";
            // 
            // groupData
            // 
            this.groupData.Controls.Add(this.label20);
            this.groupData.Controls.Add(this.label19);
            this.groupData.Controls.Add(this.label18);
            this.groupData.Controls.Add(this.label17);
            this.groupData.Controls.Add(this.label16);
            this.groupData.Controls.Add(this.textDSamplePoint);
            this.groupData.Controls.Add(this.textDBRP);
            this.groupData.Controls.Add(this.label1);
            this.groupData.Controls.Add(this.label2);
            this.groupData.Controls.Add(this.textDBaudRate);
            this.groupData.Controls.Add(this.label3);
            this.groupData.Controls.Add(this.label4);
            this.groupData.Controls.Add(this.textDBS2);
            this.groupData.Controls.Add(this.textDBS1);
            this.groupData.Controls.Add(this.label5);
            this.groupData.Location = new System.Drawing.Point(268, 30);
            this.groupData.Name = "groupData";
            this.groupData.Size = new System.Drawing.Size(242, 305);
            this.groupData.TabIndex = 48;
            this.groupData.TabStop = false;
            this.groupData.Text = "Data";
            // 
            // textDSamplePoint
            // 
            this.textDSamplePoint.Location = new System.Drawing.Point(134, 270);
            this.textDSamplePoint.Name = "textDSamplePoint";
            this.textDSamplePoint.Size = new System.Drawing.Size(98, 23);
            this.textDSamplePoint.TabIndex = 47;
            this.textDSamplePoint.TextChanged += new EventHandler(this.cbDataSamplepoint_Changed);
            // 
            // textDBRP
            // 
            this.textDBRP.Location = new System.Drawing.Point(134, 162);
            this.textDBRP.Name = "textDBRP";
            this.textDBRP.ReadOnly = true;
            this.textDBRP.Size = new System.Drawing.Size(98, 23);
            this.textDBRP.TabIndex = 45;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 273);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 14);
            this.label1.TabIndex = 46;
            this.label1.Text = "Sample point:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 217);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 38;
            this.label2.Text = "Baud rate:";
            // 
            // textDBaudRate
            // 
            this.textDBaudRate.Location = new System.Drawing.Point(134, 214);
            this.textDBaudRate.Name = "textDBaudRate";
            this.textDBaudRate.Size = new System.Drawing.Size(98, 23);
            this.textDBaudRate.TabIndex = 39;
            this.textDBaudRate.TextChanged += new EventHandler(this.cbDataBaudrate_Changed);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(84, 171);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 14);
            this.label3.TabIndex = 44;
            this.label3.Text = "BRP:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(84, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 14);
            this.label4.TabIndex = 40;
            this.label4.Text = "BS1:";
            // 
            // textDBS2
            // 
            this.textDBS2.Location = new System.Drawing.Point(134, 107);
            this.textDBS2.Name = "textDBS2";
            this.textDBS2.ReadOnly = true;
            this.textDBS2.Size = new System.Drawing.Size(98, 23);
            this.textDBS2.TabIndex = 43;
            // 
            // textDBS1
            // 
            this.textDBS1.Location = new System.Drawing.Point(134, 54);
            this.textDBS1.Name = "textDBS1";
            this.textDBS1.ReadOnly = true;
            this.textDBS1.Size = new System.Drawing.Size(98, 23);
            this.textDBS1.TabIndex = 41;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(84, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 14);
            this.label5.TabIndex = 42;
            this.label5.Text = "BS2:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(84, 37);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 14);
            this.label11.TabIndex = 48;
            this.label11.Text = "BS1(0~255)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(84, 90);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 14);
            this.label12.TabIndex = 49;
            this.label12.Text = "BS2(0~127)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(83, 145);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 14);
            this.label13.TabIndex = 50;
            this.label13.Text = "BRP(0~511)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(-2, 197);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(252, 14);
            this.label14.TabIndex = 51;
            this.label14.Text = "Baud rate:80M/{(BRP+1)*(BS1+BS2+3)}";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(0, 253);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(231, 14);
            this.label15.TabIndex = 52;
            this.label15.Text = "Sample point:(BS1+2)/(BS1+BS2+3)";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(0, 253);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(231, 14);
            this.label16.TabIndex = 49;
            this.label16.Text = "Sample point:(BS1+2)/(BS1+BS2+3)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Red;
            this.label17.Location = new System.Drawing.Point(0, 197);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(252, 14);
            this.label17.TabIndex = 53;
            this.label17.Text = "Baud rate:80M/{(BRP+1)*(BS1+BS2+3)}";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Red;
            this.label18.Location = new System.Drawing.Point(84, 145);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(70, 14);
            this.label18.TabIndex = 53;
            this.label18.Text = "BRP(0~31)";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.Location = new System.Drawing.Point(84, 90);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(70, 14);
            this.label19.TabIndex = 53;
            this.label19.Text = "BS2(0~15)";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(84, 37);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(70, 14);
            this.label20.TabIndex = 53;
            this.label20.Text = "BS1(0~31)";
            // 
            // CANFDProtocolConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 412);
            this.Controls.Add(this.groupData);
            this.Controls.Add(this.CANFD_Protocol_Config_OK);
            this.Controls.Add(this.groupArbitration);
            this.Controls.Add(this.CANFD_Protocol_Config_Cancel);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "CANFDProtocolConfig";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CANFD Protocol Config";
            this.Load += new EventHandler(this.SettingForm_Load);
            this.groupArbitration.ResumeLayout(false);
            this.groupArbitration.PerformLayout();
            this.groupData.ResumeLayout(false);
            this.groupData.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        // Inner class used to send data to main program
        public class ConfigUpdateEventArgs : EventArgs
        {
            /// <summary>
            /// All three values are fixed in the constructor and exposed read-only.
            /// </summary>
            private CANFDProtocolParam _dataReturned;
            public CANFDProtocolParam DataReturned
            {
                get { return _dataReturned; }
            }

            // Is there an error?
            private bool _errorOccurred = false;
            /// <summary>
            /// True only when OK failed to parse a box; Cancel reports false.
            /// </summary>
            public bool ErrorOccurred
            {
                get { return _errorOccurred; }
            }

            // Is quit
            private bool _isQuit = false;
            /// <summary>
            /// True for Cancel and for a failed OK, so only a false value means DataReturned
            /// carries the edited values.
            /// </summary>
            public bool IsQuit
            {
                get { return _isQuit; }
            }

            public ConfigUpdateEventArgs(CANFDProtocolParam sDataReturned, bool error, bool quit)
            {
                _dataReturned = sDataReturned;
                _errorOccurred = error;
                _isQuit = quit;
            }
        }
        /// <summary>
        /// Signature of ConfigUpdated; the sender passed is the form itself.
        /// </summary>
        public delegate void ConfigUpdateHandler(object sender, ConfigUpdateEventArgs e);
        
        
    }
}
