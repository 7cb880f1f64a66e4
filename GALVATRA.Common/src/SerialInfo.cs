/*
 * Holds a version string and an expiration date; the constructor sets both, and properties let
 * either be changed later.
 */
using System;

namespace GALVATRA.Common {
    public class SerialInfo {
        private DateTime _Expiration;
        private string _Verison;

        /// <summary>
        /// No checks are made, so any date is accepted.
        /// </summary>
        public SerialInfo(string Verison, DateTime Expiration) {
            this._Verison = Verison;
            this._Expiration = Expiration;
        }

        public DateTime Expiration {
            get { return this._Expiration; }
            set { this._Expiration = value; }
        }

        public string Verison {
            get { return this._Verison; }
            set { this._Verison = value; }
        }
    }
}
