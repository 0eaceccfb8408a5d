using System;

namespace MyEmailSender
{
    static class Program
    {
        /// <summary>
        /// Shows the account dialog and, when OK saved it, prints the account (not the password).
        /// </summary>
        [STAThread]
        static void Main()
        {
            FromField form = new FromField();
            form.ShowDialog();
            if (form.SaveClicked)
                Console.WriteLine("From={0} Smtp={1} SSL={2} Auth={3} Login={4}", form.From, form.Smtp, form.SSL, form.Auth, form.Login);
        }
    }
}
