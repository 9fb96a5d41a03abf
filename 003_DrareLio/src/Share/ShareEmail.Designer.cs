namespace DrareLio.Share
{
	partial class ShareEmailPopup
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new TalvaTia.CarmelCaptionLabel();
            this.labelEmail = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.buttonSend = new TalvaTia.CarmelRenderedButton();
            this.buttonCancel = new TalvaTia.CarmelRenderedButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 24);
            this.label1.Text = "Send by e-mail";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEmail
            // 
            this.labelEmail.AutoSize = true;
            this.labelEmail.Location = new System.Drawing.Point(10, 42);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Text = "E-mail address";
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(10, 58);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(200, 20);
            // 
            // buttonSend
            // 
            this.buttonSend.ButtonSkinWidth = 70;
            this.buttonSend.Location = new System.Drawing.Point(64, 92);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonSend.Size = new System.Drawing.Size(70, 24);
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.ButtonSkinWidth = 70;
            this.buttonCancel.Location = new System.Drawing.Point(140, 92);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonCancel.Size = new System.Drawing.Size(70, 24);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ShareEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.buttonCancel);
            this.Name = "ShareEmail";
            this.Size = new System.Drawing.Size(452, 370);
            this.ResumeLayout(false);

            ldr.g.load_resources(this);
		}

		#endregion

		private TalvaTia.CarmelCaptionLabel label1;
		private System.Windows.Forms.Label labelEmail;
		private System.Windows.Forms.TextBox textBoxEmail;
		private TalvaTia.CarmelRenderedButton buttonSend;
		private TalvaTia.CarmelRenderedButton buttonCancel;
    }
}
