using System.Windows.Forms;
using System.Drawing;

namespace Web_Browser
{
    class SiteButtons
    {
        Button myButton = new Button();
        int counter = 1;
        int locY = 1;
        public SiteButtons(Button sentButton)
        {
            myButton.Name = "Button " + counter;
            myButton.Text = "Button " + counter;
            // Keeps the passed button's X position; Y comes from locY, which starts at 1.
            myButton.Location = new Point(sentButton.Location.X, locY);
            myButton.Show();
        }
    }
}
