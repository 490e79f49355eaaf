/*
 * Holds one patient's identifier, gender, age, height, weight, ethnic origin and a float factor.
 * Every property is a plain getter and setter with no checks. The constructor sets gender to Male
 * and origin to NotSpecified, while the numbers start at zero and the identifier at null.
 */
namespace FenvoRo.Common.Examinations {
    public class Patient {
        private string patientId;
        private Gender gender;
        /// <summary>
        /// Age is an unsigned 16-bit value, so it cannot go below zero or above 65535.
        /// </summary>
        private ushort age;
        private float height;
        private float weight;
        private EthnicOrigin origin;
        private float factor;

        public Patient() {
            gender = Gender.Male;
            origin = EthnicOrigin.NotSpecified;
        }

        public string PatientId {
            get { return patientId; }
            set { patientId = value; }
        }

        public Gender Gender {
            get { return gender; }
            set { gender = value; }
        }

        public ushort Age {
            get { return age; }
            set { age = value; }
        }

        public float Height {
            get { return height; }
            set { height = value; }
        }

        public float Weight {
            get { return weight; }
            set { weight = value; }
        }

        public EthnicOrigin Origin { get { return origin; } set { origin = value; } }

        public float Factor {
            get { return factor; }
            set { factor = value; }
        }
    }
}
