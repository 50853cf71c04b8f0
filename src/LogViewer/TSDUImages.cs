/*
 * Loads the log viewer's status and severity images once, from PNG files under the TestStand user
 * directory, into static properties. The static constructor runs on the first use of the class, so
 * DeploymentUtilityHelper.MyEngine must already be set; otherwise every image falls back to a
 * blank bitmap.
 */
using NationalInstruments.TestStand.Interop.API;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DeploymentUtilityUtil
{
    public class TSDUImages
    {
        public static ImageList TSDUImageList { get; set; }
        public static Image BuildNotStarted { get; private set; }
        public static Image BuildRunning { get; private set; }
        public static Image BuildSuccess { get; private set; }
        public static Image BuildFailed { get; private set; }
        public static Image SeverityInformation { get; private set; }
        public static Image SeverityWarning { get; private set; }
        public static Image SeverityError { get; private set; }
        public static Image BuildSuccessIcon { get; private set; }
        public static Image BuildFailedIcon { get; private set; }
        public static Image HasHierarchy { get; private set; }

        public static Image GetImage(string path)
        {
            try
            {
                // Relative paths are resolved against the TestStand user directory; a null engine
                // throws here and ends up in the catch.
                string filepath = Path.Combine(DeploymentUtilityHelper.MyEngine.GetTestStandPath(TestStandPaths.TestStandPaths_UserDir), path);
                return Image.FromFile(filepath);
            }
            catch
            {
                // Any failure, such as a missing file, yields a blank 16x16 image, so callers
                // never receive null.
                return new Bitmap(16, 16);
            }
        }

        static TSDUImages()
        {
            BuildNotStarted = GetImage(@"Icons\NI_DeploymentUtility\build_notstarted.png");
            BuildRunning = GetImage(@"Icons\NI_DeploymentUtility\build_running.png");
            BuildSuccess = GetImage(@"Icons\NI_DeploymentUtility\build_success.png");
            BuildFailed = GetImage(@"Icons\NI_DeploymentUtility\build_failed.png");

            SeverityError = GetImage(@"Icons\NI_DeploymentUtility\SeverityError.png");
            SeverityInformation = GetImage(@"Icons\NI_DeploymentUtility\SeverityInformation.png");
            SeverityWarning = GetImage(@"Icons\NI_DeploymentUtility\SeverityWarning.png");

            BuildSuccessIcon = GetImage(@"Icons\NI_DeploymentUtility\build_success_icon.png");
            BuildFailedIcon = GetImage(@"Icons\NI_DeploymentUtility\build_failed_icon.png");
            HasHierarchy = GetImage(@"Icons\NI_DeploymentUtility\has_hierarchy.png");
        }
    }
}
