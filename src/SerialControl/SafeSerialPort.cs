using System;
using System.Linq;
using System.IO.Ports;
using System.IO;

namespace LoggerReferenceTool.SerialControl
{
    public class SafeSerialPort : SerialPort
    {
        // Variable that is a copy of the serial
        // port's IsOpen property.
        private bool userOpen = false;
        // Variable for the original BaseStream.
        private Stream SafeBaseStream;

        /// <summary>
        /// This hides, not overrides, SerialPort.Open, so only calls made through a SafeSerialPort
        /// reference record the state.
        /// </summary>
        public void Open()
        {
            /******************************************************/
            /* This method is used in place of the Open call
             * for a standard serial port. It provides a 
             * consistent state of the serial port if the
             * port disappears (gets unplugged) while it
             * is open.
             * 
             * The method does the following:
             * Open the serial port.
             * 
             * If the port opens normally, and doesn't 
             * throw an exception:
             * Store the value of an open port in the userOpen
             * variable.
             * Save the value of the port's BaseStream in
             * SafeBaseStream. As discussed below, we'll 
             * need to be able to close the stream even if 
             * the port is unplugged, and we can't access
             * the stream because it is gone.
             */
            /******************************************************/

            // Open the port.
            base.Open();
            // Store the userOpen state.
            userOpen = true;
            // Store the BaseStream in SafeBaseStream.
            SafeBaseStream = BaseStream;
        }

        /// <summary>
        /// This hides, not overrides, SerialPort.ReadExisting, so only calls made through a
        /// SafeSerialPort reference get the empty result.
        /// </summary>
        public new string ReadExisting()
        {
            // With nothing pending Mono waits ReadTimeout and throws, where .NET returns "".
            if (BytesToRead == 0)
            {
                return "";
            }
            return base.ReadExisting();
        }

        // Override the protected Dispose(Boolean) method.
        protected override void Dispose(bool disposing)
        {
            /***************************************************/
            /* When the user calls Close(), our modified method.
             * below calls Dispose(). In the following code,
             * we Close() the stream to release any system resources 
             * before we call the base SerialPort.Dispose(). 
             *
             * At this point, however, we don't know if the port
             * is open or closed. If we call Stream.Close()
             * after the port has been  closed, we get an exception.
             * 
             * Question: How can we determine if the port is
             * actually open?
             * 
             * Answer: Since the serial port has been unplugged
             * from the computer, we can no longer access its
             * properties. So, we can't call SerialPort.IsOpen.
             * But our copy of the IsOpen state is available, so
             * we modify the Open() method and add an
             * overridden Dispose() method to handle the situation.
             * 
             * First, if the user had opened the port
             * (userOpen == true) and the port is no longer
             * open (!IsOpen), we call SafeBaseStream.Close()
             * instead of BaseStream.Close() (because we no
             * long can access BaseStream, since the port
             * has been removed from the system).
             * 
             * 
             * If we opened the port, set userOpen to false, so
             * the next time Dispose(Boolean) is called, we
             * don't go into the if block and take 270 seconds
             * to call BaseStream, which has been removed and is
             * no longer accessible.
             * 
             * We know the port is closed but not
             * disposed. So, we test (disposing == true) and
             * call SafeBaseStream.Close() to release
             * the operating system resources. Then, regardless
             * of the state of disposing, we continue to call
             * the base.Dispose(Boolean).
             *  
             * The other two catch items handle exceptions in the 
             * property settings.    */
            /**************************************************/

            // If the user opened the port but the port is not open,
            // the port has been removed from the system.
            if ((userOpen) && (!IsOpen)) 
            {
                // userOpen is cleared first so a second Dispose skips the stream close, which
                // would block a long time on a removed device.
                try
                {
                    // Set the state to mark the stream as closed.
                    // This prevents another call br Dispose()
                    // to call Stream.Close(), which will take 270 seconds.
                    userOpen = false; 
                    //
                    // Use SafeBaseStream because we can't access
                    // the port or its BaseStream, since the port has
                    // been removed from the system.
                    if (disposing)
                    {
                        // Uses the saved stream because BaseStream can no longer be reached after
                        // the device is removed.
                        SafeBaseStream.Close();
                    }
                }
                // These catches handle exceptions raised if the port
                // is unavailable (null), has been opened by the
                // current application (false), or if
                // the port has already been Disposed(true)    
                catch (UnauthorizedAccessException) { }
                catch { }
            }
            //
            // Call the base Dispose(Boolean) method.
            base.Dispose(disposing);
        }
    }
}
