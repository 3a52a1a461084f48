/*
 * Holds application-wide state in one shared instance: display scale and DPI values, temperature
 * unit constants and their conversion, a LibreModel created once in the private constructor, and a
 * KYC value whose setter raises PropertyChanged so that bound listeners refresh.
 */
using System.ComponentModel;
using SYLENIA.Helpers.Libre;

namespace SYLENIA {
    public class AppInstance : INotifyPropertyChanged {
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Created eagerly when the type is first used; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static AppInstance _instance = new AppInstance();
        public static AppInstance Instance { get { return _instance; } }
        public System.Windows.Forms.Button FocusButton = new();

        public float DefaultScale = 96;
        public float Scale = 1;
        public float CelsiusChangeToFahrenheitScale = 1.8f;
        public float CelsiusChangeToFahrenheitDistance = 32f;
        public string CelsiusUnit = "℃";
        public string FahrenheitUnit = "℉";

        private LCDKYCEnum _kyc;
        public LCDKYCEnum KYC {
            get {
                return _kyc;
            }
            set {
                this._kyc = value;
                // The string must match the property name, or bindings listening for KYC won't
                // update.
                OnPropertyChanged("KYC");
            }
        }

        public LibreModel LibreModel;

        public int SettingsTemperature = 0;

        public bool supportsDpi = false;
        public float dpix = 0;
        public float DpiY = 0;
        public float pixWidth = 0;
        public float pixHeight = 0;
        public float pixScalingFactor = 1;

        private AppInstance() {
            this.LibreModel = new LibreModel();
        }

        public float TempC2TempF(float tempC) {
            // Example: 25 ℃ gives 25 * 1.8 + 32 = 77 ℉.
            return tempC * CelsiusChangeToFahrenheitScale + CelsiusChangeToFahrenheitDistance;
        }

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        public void OnPropertyChanged(string v) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(v));
            }
        }
    }
}
