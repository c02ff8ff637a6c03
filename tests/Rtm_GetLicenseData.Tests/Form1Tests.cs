using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Rtm_GetLicenseData.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void LoadPaintsEveryPartGreyAndTheResourcesAreLoaded()
        {
            using (var form = new Form1())
            {
                form.Show();
                Application.DoEvents();

                Color grey = Color.FromArgb(106, 106, 106);
                var split = (SplitContainer)form.Controls.Find("SplitContainer2", true)[0];
                var picture = (PictureBox)form.Controls.Find("PictureBox1", true)[0];
                Assert.Equal(grey.ToArgb(), form.BackColor.ToArgb());
                Assert.Equal(grey.ToArgb(), split.Panel1.BackColor.ToArgb());
                Assert.Equal(grey.ToArgb(), picture.BackColor.ToArgb());
                Assert.Equal(grey.ToArgb(), form.Controls.Find("GetDataBTN", true)[0].BackColor.ToArgb());

                // The placeholders are a 1x1 image and a 16x16 icon.
                Assert.Equal(new Size(1, 1), picture.Image.Size);
                Assert.Equal(new Size(16, 16), form.Icon.Size);
            }
            // Mono destroys the form's windows only when messages are next pumped, and a window left
            // on the display would take the Accept test's clicks.
            Application.DoEvents();
        }
    }
}
