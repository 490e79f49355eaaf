/*
 * One test run at a stage and time, holding measurements in a dictionary keyed by string. The
 * dictionary is created in the constructor and has no setter, so measurements are added in place.
 */
using System.Collections.Generic;
using System;

namespace FenvoRo.Common.Examinations {
    public class Test  {
        private DateTime dateTime;
        private IDictionary<string, IMeasurement> measurements;
        private ushort stage;

        public Test() {
            measurements = new Dictionary<string, IMeasurement>();
        }

        public DateTime DateTime {
            get { return dateTime; }
            set { dateTime = value; }
        }

        public ushort Stage {
            get { return stage; }
            set { stage = value; }
        }

        public IDictionary<string, IMeasurement> Measurements {
            get { return measurements; }
        }
    }
}
