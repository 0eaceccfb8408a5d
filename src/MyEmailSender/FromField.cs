/*
 * Form_Load copies the caller's field values into the controls, and the OK handler copies them
 * back only after ValidateNow passes, leaving the dialog open if any check fails. Login and
 * Password are read from and written to the controls only while Auth is on, so turning
 * authentication off keeps the old credentials in the fields. ValidateNow also runs whenever a
 * text box loses focus and after the paste button, and it updates one error icon per field. The
 * help check box switches the form between a narrow width and a wide one that shows the read-only
 * help text box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Globalization;
using Controls;


namespace MyEmailSender
{
    /// <summary>
    /// Dialog that edits a sender account. The caller sets the public fields before showing it, and
    /// reads them back after it closes. CancelClicked tells Cancel apart from a normal close.
    /// </summary>
    class FromField:Form, Globalization.GlobalizationInterface
    {

      public string From="";
      public string Smtp="";
      public string Login = "";
      public string Password = "";
      /// <summary>
      /// Closing through the title bar leaves both CancelClicked and SaveClicked false, so callers
      /// can tell that case apart as well.
      /// </summary>
      public bool CancelClicked = false;
      public bool SaveClicked = false;

      public bool Auth = false;
      public bool SSL = false;

      private System.ComponentModel.IContainer components = null;
      private Label label1;
      private Label label2;
      private TextBox tFrom;
      private TextBox tSmtp;
      private CustomButton button1;
      private CustomButton button2;
      private CheckBox cSSL;
      private CheckBox cAuth;
      private TextBox tPassword;
      private TextBox tLogin;
      private Label label3;
      private Label label4;
      private CustomButton button3;
      private CheckBox checkBox1;
      private ErrorProvider ep;
      private Panel panel1;
      private TextBox label5;
      private CustomPanel customPanel1;


      public FromField()
      {
          // Controls must exist before ApplyLanguage writes the localized captions into them.
          InitializeComponent();
          ApplyLanguage();
          Globalization.Globalization.SupportLanguage(this);
          this.FormClosed += new FormClosedEventHandler(FromField_FormClosed);        
      }

      private void label1_Click(object sender, EventArgs e)
      {

      }

      private void button1_Click(object sender, EventArgs e)
      {

          // Every field is checked before anything is copied, so a failed save leaves the public
          // fields as they were.
          if (ValidateNow())
          {
              From = tFrom.Text;
              Smtp = tSmtp.Text;

              Auth = cAuth.Checked;
              SSL = cSSL.Checked;
              // Credentials are copied only with authentication on; otherwise Login and Password
              // keep their earlier values.
              if (Auth == true)
              {
                  Login = tLogin.Text;
                  Password = tPassword.Text;
              }

              SaveClicked = true;
              this.Close();
          }


      }

      private void button2_Click(object sender, EventArgs e)
      {
          CancelClicked = true;
          this.Close();
      }

      private void FromField_Load(object sender, EventArgs e)
      {

          tFrom.Text = From;
          tSmtp.Text = Smtp;

          cSSL.Checked = SSL;
          cAuth.Checked = Auth;

          if (Auth == true)
          {
              tLogin.Text = Login;
              tPassword.Text = Password;
          }

            // Called after the check boxes are set, so enabled fields and form width match the
            // loaded values rather than the designer defaults.
            toogle_auth();
            toogle_help();


      }

      private void label4_Click(object sender, EventArgs e)
      {

      }

      private void label3_Click(object sender, EventArgs e)
      {

      }

      private void checkBox2_CheckedChanged(object sender, EventArgs e)
      {
          toogle_auth();

      }  

      /// <summary>
      /// The login and password boxes and the paste button follow the authorization check box, so
      /// they stay disabled while auth is off.
      /// </summary>
      private void toogle_auth()
      {
          tLogin.Enabled = cAuth.Checked;
          tPassword.Enabled = cAuth.Checked;
          button3.Enabled = cAuth.Checked;
      }

      private void button3_Click(object sender, EventArgs e)
      {
          // Uses the From address as the login, then revalidates so a stale login error clears at
          // once.
          tLogin.Text = tFrom.Text;
          ValidateNow();


      }

      private void checkBox1_CheckedChanged(object sender, EventArgs e)
      {
          toogle_help();
      }

      private void toogle_help()
      {

          // The help box starts at x 351 in form coordinates, so the narrow width of 337 hides it
          // and 705 shows it in full.
          if (checkBox1.Checked == true)
          {
              this.Width = 705;
          }
          else
          {
              this.Width = 337;
          }


      }

      #region Validation

      private void tFrom_Leave(object sender, EventArgs e)
      {
          ValidateNow();
      }

      private void tSmtp_Leave(object sender, EventArgs e)
      {
          ValidateNow();
      }

      private void tLogin_Leave(object sender, EventArgs e)
      {
          ValidateNow();
      }

      private void tPassword_Leave(object sender, EventArgs e)
      {
          ValidateNow();
      }

      /// <summary>
      /// Runs all four checks even after one fails, so every field's icon is refreshed; an empty
      /// message clears an ErrorProvider icon.
      /// </summary>
      private bool ValidateNow()
      {
          bool valid1=true;
          bool valid2=true;
          bool valid3=true;
          bool valid4=true;

          if ((tFrom.Text.IndexOf(".") == -1) || (tFrom.Text.IndexOf("@") == -1))
          {
            ep.SetError(tFrom, Globalization.Globalization.GetText("0026"));
              valid1 = false;
              
          }
          else
          {
              ep.SetError(tFrom, "");
          }



          if ((tSmtp.Text.IndexOf(".") == -1) )
          {
              ep.SetError(tSmtp, Globalization.Globalization.GetText("0027"));
                valid2 = false;
          }
          else
          {
              ep.SetError(tSmtp, "");
          }


          // With auth off, login and password errors are cleared, since those fields are then
          // disabled and ignored on save.
          if (cAuth.Checked == true)
          {
                if (tPassword.Text == "")
                {
                    ep.SetError(tPassword, Globalization.Globalization.GetText("0029"));
                    valid4 = false;
                }
                else
                {
                    ep.SetError(tPassword, "");
                }
              
                if (tLogin.Text == "")
                {
                    ep.SetError(tLogin, Globalization.Globalization.GetText("0032"));
                    valid3 = false;
                }
                else
                {
                    ep.SetError(tLogin, "");
                }
          }
          else
          {
                  ep.SetError(tLogin, "");
                    ep.SetError(tPassword, "");
          }

          if ((valid1 == false) || (valid2 == false) || (valid3 == false) || (valid4 == false))
          {
              return false;
          }

      return true;
      }
#endregion Validation

      #region Globalization


        /// <summary>
        /// Each caption is fetched by key from Globalization, and labels get a colon appended after
        /// the translated text.
        /// </summary>
        public void ApplyLanguage()
        {

            this.label1.Text = Globalization.Globalization.GetText("0005")+":";
            this.label2.Text = Globalization.Globalization.GetText("0006") + ":";
            this.button1.Text = Globalization.Globalization.GetText("0003");
            this.button2.Text = Globalization.Globalization.GetText("0004");
            this.cSSL.Text = Globalization.Globalization.GetText("0007");
            this.cAuth.Text = Globalization.Globalization.GetText("0008");
            this.label3.Text = Globalization.Globalization.GetText("0009")+":";
            this.label4.Text = Globalization.Globalization.GetText("0010")+":";
            this.button3.Text = Globalization.Globalization.GetText("0011");
            this.checkBox1.Text = Globalization.Globalization.GetText("0012");
            this.label5.Text= Globalization.Globalization.GetText("0014");
           
            this.Text = Globalization.Globalization.GetText("0013");
        }

        #endregion Globalization

        private void FromField_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fields and the help box sit on customPanel1, while the OK, Cancel and Help row sits
        /// over panel1's strip along the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkBox1 = new CheckBox();
            this.ep = new ErrorProvider(this.components);
            this.panel1 = new Panel();
            this.customPanel1 = new CustomPanel();
            this.label5 = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.tFrom = new TextBox();
            this.button3 = new CustomButton();
            this.tSmtp = new TextBox();
            this.tPassword = new TextBox();
            this.cSSL = new CheckBox();
            this.tLogin = new TextBox();
            this.cAuth = new CheckBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.button2 = new CustomButton();
            this.button1 = new CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.customPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = Color.Linen;
            this.checkBox1.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.checkBox1.Location = new Point(223, 237);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(48, 19);
            this.checkBox1.TabIndex = 13;
            this.checkBox1.Text = "Help";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Linen;
            this.panel1.Location = new Point(-4, 223);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(765, 44);
            this.panel1.TabIndex = 15;
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.label5);
            this.customPanel1.Controls.Add(this.label1);
            this.customPanel1.Controls.Add(this.label2);
            this.customPanel1.Controls.Add(this.tFrom);
            this.customPanel1.Controls.Add(this.button3);
            this.customPanel1.Controls.Add(this.tSmtp);
            this.customPanel1.Controls.Add(this.tPassword);
            this.customPanel1.Controls.Add(this.cSSL);
            this.customPanel1.Controls.Add(this.tLogin);
            this.customPanel1.Controls.Add(this.cAuth);
            this.customPanel1.Controls.Add(this.label3);
            this.customPanel1.Controls.Add(this.label4);
            this.customPanel1.GradientColorA = Color.LightBlue;
            this.customPanel1.GradientColorB = Color.Azure;
            this.customPanel1.Location = new Point(-4, 0);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new Size(715, 228);
            this.customPanel1.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AcceptsReturn = true;
            this.label5.AcceptsTab = true;
            this.label5.BackColor = Color.White;
            this.label5.BorderStyle = BorderStyle.FixedSingle;
            this.label5.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.label5.Location = new Point(355, 10);
            this.label5.Multiline = true;
            this.label5.Name = "label5";
            this.label5.ReadOnly = true;
            this.label5.ScrollBars = ScrollBars.Both;
            this.label5.Size = new Size(329, 207);
            this.label5.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.label1.Location = new Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "From:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.label2.Location = new Point(13, 34);
            this.label2.Name = "label2";
            this.label2.Size = new Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "SMTP:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tFrom
            // 
            this.tFrom.BorderStyle = BorderStyle.FixedSingle;
            this.tFrom.Location = new Point(80, 6);
            this.tFrom.Name = "tFrom";
            this.tFrom.Size = new Size(207, 20);
            this.tFrom.TabIndex = 1;
            this.tFrom.Leave += new EventHandler(this.tFrom_Leave);
            // 
            // button3
            // 
            this.button3.BackColor = SystemColors.Control;
            this.button3.Cursor = Cursors.Hand;
            this.button3.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.button3.GradientColorA = Color.DarkGray;
            this.button3.GradientColorB = Color.LightSkyBlue;
            this.button3.Location = new Point(238, 127);
            this.button3.Name = "button3";
            this.button3.RememberPress = false;
            this.button3.Size = new Size(78, 46);
            this.button3.TabIndex = 12;
            this.button3.Text = "Paste address";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // tSmtp
            // 
            this.tSmtp.BorderStyle = BorderStyle.FixedSingle;
            this.tSmtp.Location = new Point(80, 31);
            this.tSmtp.Name = "tSmtp";
            this.tSmtp.Size = new Size(207, 20);
            this.tSmtp.TabIndex = 3;
            this.tSmtp.Leave += new EventHandler(this.tSmtp_Leave);
            // 
            // tPassword
            // 
            this.tPassword.BorderStyle = BorderStyle.FixedSingle;
            this.tPassword.Location = new Point(114, 153);
            this.tPassword.Name = "tPassword";
            this.tPassword.PasswordChar = '*';
            this.tPassword.Size = new Size(97, 20);
            this.tPassword.TabIndex = 9;
            this.tPassword.Leave += new EventHandler(this.tPassword_Leave);
            // 
            // cSSL
            // 
            this.cSSL.AutoSize = true;
            this.cSSL.BackColor = Color.Transparent;
            this.cSSL.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.cSSL.Location = new Point(21, 65);
            this.cSSL.Name = "cSSL";
            this.cSSL.Size = new Size(142, 19);
            this.cSSL.TabIndex = 4;
            this.cSSL.Text = "SSL Secure Connection";
            this.cSSL.UseVisualStyleBackColor = false;
            // 
            // tLogin
            // 
            this.tLogin.BorderStyle = BorderStyle.FixedSingle;
            this.tLogin.Location = new Point(114, 127);
            this.tLogin.Name = "tLogin";
            this.tLogin.Size = new Size(96, 20);
            this.tLogin.TabIndex = 7;
            this.tLogin.Leave += new EventHandler(this.tLogin_Leave);
            // 
            // cAuth
            // 
            this.cAuth.AutoSize = true;
            this.cAuth.BackColor = Color.Transparent;
            this.cAuth.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.cAuth.Location = new Point(19, 107);
            this.cAuth.Name = "cAuth";
            this.cAuth.Size = new Size(122, 19);
            this.cAuth.TabIndex = 5;
            this.cAuth.Text = "SMTP Authorization";
            this.cAuth.UseVisualStyleBackColor = false;
            this.cAuth.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
            // 
            // label3
            // 
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.label3.Location = new Point(16, 155);
            this.label3.Name = "label3";
            this.label3.Size = new Size(92, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Password:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            this.label3.Click += new EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.label4.Location = new Point(16, 130);
            this.label4.Name = "label4";
            this.label4.Size = new Size(92, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Login:";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            this.label4.Click += new EventHandler(this.label4_Click);
            // 
            // button2
            // 
            this.button2.BackColor = SystemColors.Control;
            this.button2.Cursor = Cursors.Hand;
            this.button2.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.button2.GradientColorA = Color.DarkGray;
            this.button2.GradientColorB = Color.LightSkyBlue;
            this.button2.Location = new Point(110, 233);
            this.button2.Name = "button2";
            this.button2.RememberPress = false;
            this.button2.Size = new Size(95, 21);
            this.button2.TabIndex = 11;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.BackColor = SystemColors.Control;
            this.button1.Cursor = Cursors.Hand;
            this.button1.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.button1.GradientColorA = Color.DarkGray;
            this.button1.GradientColorB = Color.LightSkyBlue;
            this.button1.Location = new Point(7, 233);
            this.button1.Name = "button1";
            this.button1.RememberPress = false;
            this.button1.Size = new Size(95, 21);
            this.button1.TabIndex = 10;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // FromField
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(324, 264);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FromField";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Account Settings";
            this.Load += new EventHandler(this.FromField_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }



}
