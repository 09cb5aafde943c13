using System;
using System.Windows.Forms;

namespace CustomActions
{
    /// <summary>
    /// Class representing the Custom Action DLL entry point
    /// </summary>
    public class CustomActions
    {

       
        /// <summary>
        /// Displays a message supplied in the User data and displays the value of a property
        /// </summary>
        /// <param name="aMsiHandle">The handle of the current install session.</param>
        /// <returns>Returns 0 if the operation was successful</returns>
        public static int CustomAction1(string aMsiHandle)
        {
            // Instantiate the wrapper session around the handle
            MsiSession lMsiSession = new MsiSession(aMsiHandle);

            // DO NOT REMOVE THIS CODE BLOCK !!!
            // It is used to get the handle of the current MSI installation window.
            // This will allow the user to control the parent window of any dialogs created by this custom action
            //---------------------------------------------
            MessageBox.Show(new Win32Window(lMsiSession.GetMsiWindowHandle()), "Attach your debugger now!", "Advanced Installer custom action");
            //--------------- CODE BLOCK END --------------

            // Display a message
            string lLogMessage = String.Format("User data: \"{0}\"", lMsiSession.CustomActionData);
            // Writes the value passed through CustomActionData; for an action that is not deferred
            // it is usually empty, and the empty string is logged as is.
            lMsiSession.Log(lLogMessage, MsiSession.InstallMessage.INFO);

            // Read a property value
            const string lFirstPropertyName = "MY_PROPERTY";
            string lFirstPropertyValue = lMsiSession.GetProperty(lFirstPropertyName);
            lLogMessage = String.Format("Property \"{0}\" has value: \"{1}\"", lFirstPropertyName, lFirstPropertyValue);
            lMsiSession.Log(lLogMessage, MsiSession.InstallMessage.INFO);

            // Set a property value
            const string lSecondPropertyName = "MY_SECOND_PROPERTY";
            // A missing or empty MY_PROPERTY gives "Advanced", and any other value gives
            // "Installer". For example, "x" sets MY_SECOND_PROPERTY to "Installer".
            string lSecondPropertyValue = String.IsNullOrEmpty(lFirstPropertyValue) ? "Advanced" : "Installer";
            lMsiSession.SetProperty(lSecondPropertyName, lSecondPropertyValue);
            lLogMessage = String.Format("Property \"{0}\" was set as \"{1}\"", lSecondPropertyName, lSecondPropertyValue);
            lMsiSession.Log(lLogMessage, MsiSession.InstallMessage.INFO);

            MessageBox.Show("This is the product code:" + lMsiSession.GetProperty("ProductCode"));

            // Always returns 0, so nothing read, set or shown above can fail the installer step.
            return 0;
        }

    }

    /// <summary>
    /// Helper class to implement the IWin32Window inteface
    /// </summary>
    public class Win32Window : IWin32Window
    {
        /// <summary>
        /// Stores the received handle in a public property
        /// </summary>
        public IntPtr Handle
        {
            // Wraps a raw window handle so Windows Forms can use the installer window as the owner
            // of a dialog.
            get;
            // Set only by the constructor, so the wrapped handle never changes after creation.
            private set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aWindowHandle">Window handle to encapsulate</param>
        public Win32Window(IntPtr aWindowHandle)
        {
            // Stored without checks; IntPtr.Zero is kept as given.
            this.Handle = aWindowHandle;
        }
    }
}
