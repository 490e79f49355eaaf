/*
 * Groups one patient with a date and time and two lists of tests: all tests and the best tests.
 * Both lists are created in the constructor and have no setters, so callers fill them in place and
 * never get null.
 */
using System.Collections.Generic;
using System;

namespace FenvoRo.Common.Examinations {
    public class Exam {
        private Patient patient;
        private DateTime dateTime;
        private IList<Test> tests;
        /// <summary>
        /// Nothing here keeps this list a subset of Tests; callers fill each list themselves.
        /// </summary>
        private IList<Test> bestTests;

        public Patient Patient {
            get { return patient; }
            set { patient = value; }
        }

        public Exam() {
            tests = new List<Test>();
            bestTests = new List<Test>();
        }

        public DateTime DateTime {
            get { return dateTime; }
            set { dateTime = value; }
        }

        public IList<Test> Tests {
            get { return tests; }
        }

        public IList<Test> BestTests {
            get { return bestTests; }
        }
    }
}
