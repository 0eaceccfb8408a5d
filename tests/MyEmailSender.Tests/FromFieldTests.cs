/*
 * Drives the FromField dialog through its private controls, reached by name with Private.Field,
 * and checks its public properties. Open sets the properties before Show, and the shown controls
 * carry those values. The tests then type into boxes, tick check boxes and call PerformClick on
 * button1 (OK), button2 (Cancel) and button3 (paste the address). Errors are read per text box
 * from the ErrorProvider "ep". The expected texts come from Globalization.GetText, so they follow
 * the loaded language. One test runs the program's entry point and captures its console output.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Xunit;

namespace MyEmailSender.Tests
{
    public class FromFieldTests
    {
        /// <summary>
        /// Show returns at once, unlike ShowDialog, so the test goes on while the form is open;
        /// callers dispose it with using.
        /// </summary>
        static FromField Open(string from, string smtp, bool auth, string login, string password)
        {
            FromField form = new FromField { From = from, Smtp = smtp, Auth = auth, Login = login, Password = password };
            form.Show();
            return form;
        }

        static TextBox Box(FromField form, string name) { return Private.Field<TextBox>(form, name); }
        static CheckBox Check(FromField form, string name) { return Private.Field<CheckBox>(form, name); }
        static CustomButton Button(FromField form, string name) { return Private.Field<CustomButton>(form, name); }
        /// <summary>
        /// GetError gives an empty string for a box with no error, which the clearing asserts
        /// compare with.
        /// </summary>
        static string Error(FromField form, string name) { return Private.Field<ErrorProvider>(form, "ep").GetError(Box(form, name)); }

        static bool[] LoginEnabled(FromField form)
        {
            // The order is login box, password box, paste button; the Auth tests expect all three
            // to switch together.
            return new bool[] { Box(form, "tLogin").Enabled, Box(form, "tPassword").Enabled, Button(form, "button3").Enabled };
        }

        [Fact]
        public void StartPrintsTheAccountSavedWithOk()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Exception error = null;
            // Main blocks in ShowDialog, so the dialog is driven from a WinForms Timer whose Tick
            // runs on its message loop every 100 ms.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                FromField form = Application.OpenForms.OfType<FromField>().FirstOrDefault();
                // Ticks that come before the dialog is open return and wait for the next one.
                if (form == null) return;
                // Stopping first makes the OK click happen once.
                timer.Stop();
                try
                {
                    Box(form, "tFrom").Text = "me@example.com";
                    Box(form, "tSmtp").Text = "smtp.example.com";
                    // An exception is kept and the form closed, so ShowDialog returns instead of
                    // hanging and the assert below reports it.
                    Button(form, "button1").PerformClick();
                }
                catch (Exception e) { error = e; form.Close(); }
            };
            // Output is redirected before Main runs and restored in finally, even if Main throws.
            Console.SetOut(output);
            timer.Start();
            // EntryPoint of the FromField assembly is the static, parameterless Main, so both
            // arguments are null.
            try { typeof(FromField).Assembly.EntryPoint.Invoke(null, null); }
            finally { Console.SetOut(console); timer.Dispose(); }
            Assert.Null(error);
            // Login is empty because Auth was never ticked.
            Assert.Equal("From=me@example.com Smtp=smtp.example.com SSL=False Auth=False Login=", output.ToString().Trim());
        }

        [Fact]
        public void LoadFillsTheControlsAndTheLoginOnlyWithAuth()
        {
            // SSL is set only here, since Open takes no SSL value.
            using (FromField form = new FromField { From = "a@b.c", Smtp = "smtp.b.c", SSL = true, Auth = true, Login = "me", Password = "pw" })
            {
                form.Show();
                Assert.Equal("a@b.c", Box(form, "tFrom").Text);
                Assert.Equal("smtp.b.c", Box(form, "tSmtp").Text);
                Assert.True(Check(form, "cSSL").Checked);
                Assert.True(Check(form, "cAuth").Checked);
                Assert.Equal("me", Box(form, "tLogin").Text);
                Assert.Equal("pw", Box(form, "tPassword").Text);
                Assert.Equal(new[] { true, true, true }, LoginEnabled(form));
            }
            // With Auth false the given login and password are not shown: both boxes stay empty
            // and disabled.
            using (FromField form = Open("a@b.c", "smtp.b.c", false, "me", "pw"))
            {
                Assert.Equal("", Box(form, "tLogin").Text);
                Assert.Equal("", Box(form, "tPassword").Text);
                Assert.Equal(new[] { false, false, false }, LoginEnabled(form));
            }
        }

        [Fact]
        public void ChecksMarkEachBadEntryAndClearMendedOnes()
        {
            // "user@host" and "smtp" fail their checks. With Auth ticked, the empty login and
            // password each get their own text.
            using (FromField form = Open("user@host", "smtp", true, "", ""))
            {
                Button(form, "button1").PerformClick();
                Assert.Equal(Globalization.Globalization.GetText("0026"), Error(form, "tFrom"));
                Assert.Equal(Globalization.Globalization.GetText("0027"), Error(form, "tSmtp"));
                Assert.Equal(Globalization.Globalization.GetText("0029"), Error(form, "tPassword"));
                Assert.Equal(Globalization.Globalization.GetText("0032"), Error(form, "tLogin"));

                Box(form, "tFrom").Text = "user@host.com";
                Check(form, "cAuth").Checked = false;
                // Leaving tFrom runs the checks again: the From and login errors clear, while the
                // Smtp error stays because "smtp" is still wrong.
                Private.Raise(Box(form, "tFrom"), "OnLeave", EventArgs.Empty);
                Assert.Equal("", Error(form, "tFrom"));
                Assert.NotEqual("", Error(form, "tSmtp"));
                Assert.Equal("", Error(form, "tPassword"));
                Assert.Equal("", Error(form, "tLogin"));
            }
        }

        [Fact]
        public void OkSavesTheEntriesOnlyWhenEveryCheckPasses()
        {
            using (FromField form = Open("old@b.c", "smtp.old.c", false, "", ""))
            {
                // One bad entry keeps the dialog open and saves nothing.
                Box(form, "tSmtp").Text = "smtp";
                Button(form, "button1").PerformClick();
                Assert.True(form.Visible);
                Assert.False(form.SaveClicked);
                Assert.Equal("smtp.old.c", form.Smtp);

                Box(form, "tSmtp").Text = "smtp.new.c";
                Check(form, "cSSL").Checked = true;
                Check(form, "cAuth").Checked = true;
                Box(form, "tLogin").Text = "me";
                Box(form, "tPassword").Text = "pw";
                Button(form, "button1").PerformClick();
                Assert.False(form.Visible);
                Assert.True(form.SaveClicked);
                // From was not edited, so it keeps the value given at opening; the other
                // properties take the entries.
                Assert.Equal("old@b.c", form.From);
                Assert.Equal("smtp.new.c", form.Smtp);
                Assert.True(form.SSL && form.Auth);
                Assert.Equal("me", form.Login);
                Assert.Equal("pw", form.Password);
            }
        }

        [Fact]
        public void CancelClosesAndLeavesTheFields()
        {
            using (FromField form = Open("a@b.c", "smtp.b.c", false, "", ""))
            {
                // Cancel drops this edit.
                Box(form, "tFrom").Text = "x@y.z";
                Button(form, "button2").PerformClick();
                Assert.False(form.Visible);
                Assert.True(form.CancelClicked);
                Assert.False(form.SaveClicked);
                Assert.Equal("a@b.c", form.From);
            }
        }

        [Fact]
        public void AuthorizationEnablesTheLoginControls()
        {
            using (FromField form = Open("a@b.c", "smtp.b.c", false, "", ""))
            {
                Check(form, "cAuth").Checked = true;
                Assert.Equal(new[] { true, true, true }, LoginEnabled(form));
                Check(form, "cAuth").Checked = false;
                Assert.Equal(new[] { false, false, false }, LoginEnabled(form));
            }
        }

        [Fact]
        public void PasteAddressCopiesFromIntoLoginAndClearsItsError()
        {
            using (FromField form = Open("a@b.c", "smtp.b.c", true, "", "pw"))
            {
                // Clicking OK first puts an error on the empty login, so that the paste can be
                // seen clearing it.
                Button(form, "button1").PerformClick();
                Assert.NotEqual("", Error(form, "tLogin"));
                Button(form, "button3").PerformClick();
                Assert.Equal("a@b.c", Box(form, "tLogin").Text);
                Assert.Equal("", Error(form, "tLogin"));
            }
        }

        [Fact]
        public void HelpWidensTheForm()
        {
            using (FromField form = Open("a@b.c", "smtp.b.c", false, "", ""))
            {
                // 337 is the narrow width; ticking checkBox1 gives 705 and unticking brings back
                // 337.
                Assert.Equal(337, form.Width);
                Check(form, "checkBox1").Checked = true;
                Assert.Equal(705, form.Width);
                Check(form, "checkBox1").Checked = false;
                Assert.Equal(337, form.Width);
            }
        }

        [Fact]
        public void DialogShowsTheEnglishCaptions()
        {
            using (FromField form = Open("", "", false, "", ""))
            {
                Assert.Equal("Account Settings", form.Text);
                Assert.Equal("From:", Private.Field<Label>(form, "label1").Text);
                // label5 is read as a TextBox holding the help text.
                Assert.StartsWith("From is", Box(form, "label5").Text);
            }
        }

        [Fact]
        public void ChangingTheLanguageRecaptionsAnOpenDialog()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
            // The Test language is a copy of English.txt with only ids 0005 and 0013 replaced, so
            // every other id still resolves.
            File.WriteAllLines(Path.Combine(folder, "Test.txt"), File.ReadAllLines(Path.Combine(folder, "English.txt"))
                .Select(line => line.StartsWith("0005=") ? "0005=Von" : line.StartsWith("0013=") ? "0013=Konto" : line));
            using (FromField form = Open("", "", false, "", ""))
            {
                // English is restored in finally, because the texts are static and later tests
                // expect English captions.
                try
                {
                    Globalization.Globalization.ChangeLanguage("Test");
                    Assert.Equal("Konto", form.Text);
                    // Text 0005 became "Von" and the label shows "Von:", so the colon does not
                    // come from the language file.
                    Assert.Equal("Von:", Private.Field<Label>(form, "label1").Text);
                }
                finally { Globalization.Globalization.ChangeLanguage("English"); }
            }
        }
    }
}
