/*
 * Plain holder pairing a name with a date and time; both are read and written through properties
 * without checks.
 */
using System;

namespace GALVATRA.Common
{
    public class SolarTerm
    {
        private DateTime solarTermDate;
        private string name;

        public DateTime SolarTermDateTime
        {
            get { return solarTermDate; }
            set { solarTermDate = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
