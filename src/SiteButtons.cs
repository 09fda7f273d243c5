using System.Windows.Forms;
using System.Drawing;

namespace Web_Browser
{
    class SiteButtons
    {
        Button myButton = new Button();
        static int counter = 1;
        static int locY = 1;
        public SiteButtons(Button sentButton)
        {
            myButton.Name = "Button " + counter;
            myButton.Text = "Button " + counter;
            // Keeps the passed button's X position; Y comes from locY, which starts at 1 and
            // moves down a button's height for each new button.
            myButton.Location = new Point(sentButton.Location.X, locY);
            sentButton.Parent.Controls.Add(myButton);
            myButton.Show();
            counter++;
            locY += myButton.Height;
        }
    }
}
