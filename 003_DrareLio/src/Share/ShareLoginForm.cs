/*
 * Base for a service sign-in panel: a subclass passes its caption, user-name label and refusal
 * message and implements Login. Next is enabled only while both boxes hold text; clicking it calls
 * Login on the UI thread, and on false shows the refusal message and stays, while on true it
 * raises ButtonNextClicked. Cancel only raises ButtonCancelClicked, and SetEmbedded turns the form
 * into a borderless child that fills its host.
 */
using System;
using System.Windows.Forms;
using DrareLio.Tools;

namespace DrareLio.Share
{
    /// <summary>
    /// Sign-in panel of the Share tab: user name and password, Next and Cancel. Next signs in
    /// through Login and goes on only when the service accepted the account.
    /// </summary>
    public abstract class ShareLoginForm : Form
    {
        public event EventHandler ButtonCancelClicked;
        public event EventHandler ButtonNextClicked;

        private readonly string refused;

        protected ShareLoginForm(string caption, string userLabel, string refused)
        {
            InitializeComponent();
            this.label1.Text = caption;
            this.labelUsername.Text = userLabel;
            // Each subclass gets its own type name as Name, not the base class name.
            this.Name = GetType().Name;
            this.refused = refused;
            FontPatcher.SetSystemFont(this);
        }

        /// <summary>
        /// Signs in with the typed account: false when the service refused it.
        /// </summary>
        protected abstract bool Login(string user, string password);

        internal void SetEmbedded(Form form)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.Owner = form;
            // A form must stop being top-level before it can sit inside another control; Dock.Fill
            // then sizes it to its container.
            this.TopLevel = false;
            this.Dock = DockStyle.Fill;
            this.Visible = true;
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Example: user "bob" with an empty password keeps Next disabled, while a single space
            // in each box enables it, since only empty text is rejected.
            buttonNext.Enabled = textBoxUsername.Text != "" && textBoxPassword.Text != "";
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            if(!Login(textBoxUsername.Text, textBoxPassword.Text))
            {
                MessageBox.Show(refused, Application.ProductName);
                return;
            }
            if(ButtonNextClicked != null)
                ButtonNextClicked(this, e);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if(ButtonCancelClicked != null)
                ButtonCancelClicked(this, e);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new TalvaTia.CarmelCaptionLabel();
            this.labelUsername = new System.Windows.Forms.Label();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonNext = new TalvaTia.CarmelRenderedButton();
            this.buttonCancel = new TalvaTia.CarmelRenderedButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(230, 24);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(10, 42);
            this.labelUsername.Name = "labelUsername";
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(10, 58);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(226, 20);
            this.textBoxUsername.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(10, 84);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "Password";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(10, 100);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(226, 20);
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // buttonNext
            // 
            this.buttonNext.ButtonSkinWidth = 70;
            this.buttonNext.Enabled = false;
            this.buttonNext.Location = new System.Drawing.Point(90, 134);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonNext.Size = new System.Drawing.Size(70, 24);
            this.buttonNext.Text = "Next";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.ButtonSkinWidth = 70;
            this.buttonCancel.Location = new System.Drawing.Point(166, 134);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonCancel.Size = new System.Drawing.Size(70, 24);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ShareLoginForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ClientSize = new System.Drawing.Size(260, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelUsername);
            this.Controls.Add(this.textBoxUsername);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        private TalvaTia.CarmelCaptionLabel label1;
        private System.Windows.Forms.Label labelUsername;
        protected System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.Label labelPassword;
        protected System.Windows.Forms.TextBox textBoxPassword;
        protected TalvaTia.CarmelRenderedButton buttonNext;
        private TalvaTia.CarmelRenderedButton buttonCancel;
    }
}
