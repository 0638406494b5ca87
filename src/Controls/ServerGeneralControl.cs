/*
 * Edits the general server settings: an enable switch, host address, HTTP and SSL ports, file
 * path, proxy URL and a public-store flag, each bound in the constructor to a named property of
 * this ControlBase. The switch's CheckedChanged handler enables or disables the other rows, then
 * raises LanmedorEnabledChanged. InitializeDefaults is a separate step that sets the switch and
 * address from constants and data.
 */
using LordeTo.Binding;
using static LordeTo.Binding.Property;
using LordeTo.UI;
using System;
using System.Windows.Forms;

namespace LordeTo.Controls
{
    public partial class ServerGeneralControl : ControlBase, HasLanmedorSwitch
    {
        static readonly Bool PROPERTY_ENABLED = new Bool("Account");
        /// <summary>
        /// Address, ports and file path carry Validator.NotEmpty; the proxy URL passes null
        /// instead.
        /// </summary>
        static readonly LordeTo.Binding.Property.String PROPERTY_ADDRESS = new LordeTo.Binding.Property.String("HostAddress", Validator.NotEmpty);
        static readonly UInt PROPERTY_HTTP_PORT = new UInt("HttpPort", Validator.NotEmpty);
        static readonly UInt PROPERTY_SSL_PORT = new UInt("SslPort", Validator.NotEmpty);
        static readonly LordeTo.Binding.Property.String PROPERTY_FILE_PATH = new LordeTo.Binding.Property.String("FilePath", Validator.NotEmpty);
        static readonly LordeTo.Binding.Property.String PROPERTY_PROXY_URL = new LordeTo.Binding.Property.String("ProxyURL", null);
        static readonly Bool PROPERTY_PUBLIC_STORE = new Bool("ContainsPublic");

        public ServerGeneralControl()
        {
            InitializeComponent();

            Binders.Bind(checkLanmedorServer, this, PROPERTY_ENABLED);
            Binders.Bind(textAddress, this, PROPERTY_ADDRESS, labelAddress).DisallowMulti(labelAddress);
            // The port boxes bind through their own Bind method; the designer limits both to 1
            // through 65535.
            this.numericHTTPPort.Bind(this, PROPERTY_HTTP_PORT, labelHTTPPort);
            this.numericSSLPort.Bind(this, PROPERTY_SSL_PORT, labelSSLPort);
            Binders.Bind(textFilePath, this, PROPERTY_FILE_PATH, labelFilePath);
            Binders.Bind(textProxyURL, this, PROPERTY_PROXY_URL, null);
            Binders.Bind(checkPublicStore, this, PROPERTY_PUBLIC_STORE).DisallowMulti();

            // Defaults from Constants.Server go into the controls after all bindings are
            // registered.
            textFilePath.Text = Constants.Server.FILE_PATH;
            this.numericHTTPPort.Value = Constants.Server.HTTP_PORT;
            this.numericSSLPort.Value = Constants.Server.SSL_PORT;
        }

        /// <summary>
        /// All field rows follow the switch together, then listeners are told so they can read the
        /// new LanmedorEnabled.
        /// </summary>
        void checkLanmedorServer_CheckedChanged(object sender, EventArgs e)
        {
            labelAddress.Enabled = textAddress.Enabled = checkLanmedorServer.Checked;
            labelHTTPPort.Enabled = numericHTTPPort.Enabled = checkLanmedorServer.Checked;
            labelSSLPort.Enabled = numericSSLPort.Enabled = checkLanmedorServer.Checked;
            labelFilePath.Enabled = textFilePath.Enabled = checkLanmedorServer.Checked;
            labelProxyURL.Enabled = textProxyURL.Enabled = checkLanmedorServer.Checked;
            checkPublicStore.Enabled = checkLanmedorServer.Checked;
            OnLanmedorEnabledChanged();
        }

        internal void InitializeDefaults(Data data)
        {
            // If this changes the checked state, CheckedChanged runs, toggling the rows and
            // raising LanmedorEnabledChanged.
            checkLanmedorServer.Checked = Constants.Server.ENABLED;
            // The current address text and Constants.Server.INIT_ADDRESS are passed with data, and
            // whatever ADUtil.InitServerName returns replaces the text.
            textAddress.Text = ADUtil.InitServerName(data, this.textAddress.Text, Constants.Server.INIT_ADDRESS);
        }

        public event EventHandler LanmedorEnabledChanged;

        protected void OnLanmedorEnabledChanged()
        {
            // Nothing happens when no handler is attached; otherwise the control is the sender and
            // the EventArgs are freshly made.
            if (this.LanmedorEnabledChanged != null)
                this.LanmedorEnabledChanged(this, new EventArgs());
        }

        public bool LanmedorEnabled
        {
            get
            {
                return this.checkLanmedorServer.Checked;
            }
        }
    }
}
