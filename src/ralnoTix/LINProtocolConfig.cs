/*
 * Dialog that edits the LIN baud rate and hands the result back through the ConfigUpdated event
 * instead of a return value. The constructor fills the text box from the given parameters, and OK
 * or Cancel each raise ConfigUpdated once before closing the form.
 */
using System;
using System.Windows.Forms;

namespace ralnoTix
{
    public partial class LINProtocolConfig : Form
    {
        public LINProtocolConfig(LINProtocolParam param)
        {
            InitializeComponent();

            txtBaudRate.Text = param.baudRate.ToString();
        }

        public class ConfigUpdateEventArgs : EventArgs
        {
            private LINProtocolParam _dataReturned;
            private bool _errorOccurred = false;
            private bool _isQuit = false;

            public LINProtocolParam DataReturned
            {
                get { return _dataReturned; }
            }

            public bool ErrorOccurred
            {
                get { return _errorOccurred; }
            }

            public bool IsQuit
            {
                get { return _isQuit; }
            }

            /// <summary>
            /// Three flag pairs are used: a valid OK gives error false and quit false, an
            /// unparsable OK gives true and true, and Cancel gives false and true.
            /// </summary>
            public ConfigUpdateEventArgs(LINProtocolParam sDataReturned, bool error, bool quit)
            {
                _dataReturned = sDataReturned;
                _errorOccurred = error;
                _isQuit = quit;
            }
        }

        public delegate void ConfigUpdateHandler(object sender, ConfigUpdateEventArgs e);
        public event ConfigUpdateHandler ConfigUpdated;

        private void btnOk_Click(object sender, EventArgs e)
        {
            LINProtocolParam param;
            param = new LINProtocolParam();
            ConfigUpdateEventArgs e1;
            try
            {
                // Convert.ToInt32 turns "9600" into 9600 but throws on text such as "96k" or on a
                // value beyond int range, which sends control to the catch.
                param.baudRate = Convert.ToInt32(txtBaudRate.Text.Trim());
                e1 = new ConfigUpdateEventArgs(param, false, false);
            }
            catch
            {
                // On a parse failure the parameters keep their default baud rate, so the receiver
                // should rely on the flags rather than DataReturned.
                e1 = new ConfigUpdateEventArgs(param, true, true);
            }
            ConfigUpdated(this, e1);

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel sends new default parameters, so IsQuit is what tells the receiver to discard
            // them.
            ConfigUpdateEventArgs e1 = new ConfigUpdateEventArgs(new LINProtocolParam(), false, true);
            ConfigUpdated(this, e1);
            Close();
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
    }
}
