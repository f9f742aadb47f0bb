/*
 * Event data carrying the model name of a device; Model starts as an empty string and is settable.
 */
using System;

namespace M8Device
{
    public class DeviceArgs:EventArgs
    {
        private string model = string.Empty;
        /// <summary>
        /// Device Model Name
        /// </summary>
        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        public DeviceArgs()
        {

        }
    }
}
