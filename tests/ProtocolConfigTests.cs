/*
 * Drives the CAN FD and LIN configuration dialogs as a user would: each test shows a dialog
 * non-modally, finds controls by name, sets text or clicks buttons, and stores the
 * ConfigUpdateEventArgs that the handler receives in a local. The assertions then check the
 * returned parameters and the error and quit flags, and confirm that OK and Cancel leave the
 * dialog disposed. The expected timing numbers are the fixed results of the dialogs' own
 * calculation.
 */
using System.Windows.Forms;
using ralnoTix;
using Xunit;

// The dialogs share one Windows Forms message loop, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ProtocolConfigTests
    {
        /// <summary>
        /// Controls.Find with true also searches nested containers; the [0] index throws when no
        /// control has the name, so a renamed control fails the test loudly.
        /// </summary>
        private static void SetText(Form form, string name, string text)
        {
            ((TextBox)form.Controls.Find(name, true)[0]).Text = text;
        }

        private static string GetText(Form form, string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }

        /// <summary>
        /// PerformClick raises Click only when the button can be selected, which is why the Open
        /// helpers call Show before any click.
        /// </summary>
        private static void Click(Form form, string name)
        {
            ((Button)form.Controls.Find(name, true)[0]).PerformClick();
        }

        private static CANFDProtocolConfig OpenCanFd(CANFDProtocolConfig.ConfigUpdateHandler handler)
        {
            CANFDProtocolParam param = new CANFDProtocolParam
            {
                NbaudRate = 500000, NSamplePoint = 80, DbaudRate = 2000000, DSamplePoint = 75
            };
            CANFDProtocolConfig dialog = new CANFDProtocolConfig("COM1", param);
            dialog.ConfigUpdated += handler;
            // Show returns at once, unlike ShowDialog, so the test keeps running and can drive the
            // open form.
            dialog.Show();
            return dialog;
        }

        [Fact]
        public void CanFd_Ok_ReturnsTimingRecomputedFromBaudRateAndSamplePoint()
        {
            CANFDProtocolConfig.ConfigUpdateEventArgs args = null;
            CANFDProtocolConfig dialog = OpenCanFd((sender, e) => args = e);

            // The assertions that follow rely on ConfigUpdated having fired during the click
            // itself.
            Click(dialog, "CANFD_Protocol_Config_OK");

            Assert.False(args.ErrorOccurred);
            Assert.False(args.IsQuit);
            CANFDProtocolParam p = args.DataReturned;
            Assert.Equal(new[] { 126, 31, 0, 500000, 80 }, new[] { p.NBS1, p.NBS2, p.NBRP, p.NbaudRate, p.NSamplePoint });
            Assert.Equal(new[] { 28, 9, 0, 2000000, 75 }, new[] { p.DBS1, p.DBS2, p.DBRP, p.DbaudRate, p.DSamplePoint });
            Assert.True(dialog.IsDisposed);
        }

        [Theory]
        [InlineData("textNBaudRate", "10000", "textNBS1", "textNBS2", "textNBRP", "244 60 25")]
        [InlineData("textNSamplePoint", "10", "textNBS1", "textNBS2", "textNBRP", "6 71 1")]
        [InlineData("textDBaudRate", "500000", "textDBS1", "textDBS2", "textDBRP", "28 9 3")]
        [InlineData("textDSamplePoint", "50", "textDBS1", "textDBS2", "textDBRP", "8 9 1")]
        public void CanFd_TypingRecomputesThatPhase(string field, string text, string bs1, string bs2, string brp, string expected)
        {
            CANFDProtocolConfig dialog = OpenCanFd((sender, e) => { });

            // Setting Text alone, with no click, is expected to refresh that phase's three timing
            // boxes; the other phase is not checked.
            SetText(dialog, field, text);

            Assert.Equal(expected, GetText(dialog, bs1) + " " + GetText(dialog, bs2) + " " + GetText(dialog, brp));
            // No button was clicked, so the dialog is closed here to keep it from outliving the
            // test.
            dialog.Close();
        }

        [Theory]
        [InlineData("", "CANFD_Protocol_Config_OK", true, true)]
        [InlineData("500000", "CANFD_Protocol_Config_Cancel", false, true)]
        public void CanFd_BadInputOrCancel_SetsErrorAndQuit(string baudRate, string button, bool error, bool quit)
        {
            CANFDProtocolConfig.ConfigUpdateEventArgs args = null;
            CANFDProtocolConfig dialog = OpenCanFd((sender, e) => args = e);

            SetText(dialog, "textNBaudRate", baudRate);
            Click(dialog, button);

            Assert.Equal(error, args.ErrorOccurred);
            Assert.Equal(quit, args.IsQuit);
            Assert.True(dialog.IsDisposed);
        }

        private static LINProtocolConfig OpenLin(LINProtocolConfig.ConfigUpdateHandler handler)
        {
            LINProtocolConfig dialog = new LINProtocolConfig(new LINProtocolParam { baudRate = 19200 });
            dialog.ConfigUpdated += handler;
            dialog.Show();
            return dialog;
        }

        [Fact]
        public void Lin_Ok_ReturnsEnteredBaudRate()
        {
            LINProtocolConfig.ConfigUpdateEventArgs args = null;
            LINProtocolConfig dialog = OpenLin((sender, e) => args = e);
            // The text box starts out showing the baud rate passed in through LINProtocolParam.
            Assert.Equal("19200", GetText(dialog, "txtBaudRate"));

            SetText(dialog, "txtBaudRate", "9600");
            Click(dialog, "btnOk");

            Assert.False(args.ErrorOccurred);
            Assert.False(args.IsQuit);
            Assert.Equal(9600, args.DataReturned.baudRate);
            Assert.True(dialog.IsDisposed);
        }

        [Theory]
        [InlineData("96OO", "btnOk", true, true)]
        [InlineData("9600", "btnCancel", false, true)]
        public void Lin_BadInputOrCancel_SetsErrorAndQuit(string text, string button, bool error, bool quit)
        {
            LINProtocolConfig.ConfigUpdateEventArgs args = null;
            LINProtocolConfig dialog = OpenLin((sender, e) => args = e);

            SetText(dialog, "txtBaudRate", text);
            Click(dialog, button);

            Assert.Equal(error, args.ErrorOccurred);
            Assert.Equal(quit, args.IsQuit);
            Assert.True(dialog.IsDisposed);
        }
    }
}
