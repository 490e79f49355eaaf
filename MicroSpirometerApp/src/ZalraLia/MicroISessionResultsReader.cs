/*
 * Reads patient, exam and test records from one binary stream. Each method consumes its fields in
 * a fixed order, so the stream's position is the only state shared between calls, and callers must
 * call the methods in the same order the records appear. Multi-byte values are assembled
 * differently in different places: floats come from four raw bytes, graph scale values are two
 * bytes with the high byte first, and the year is two bytes with the low byte first. ReadTest also
 * depends on the global firmware version string to decide which parameter its ninth float holds.
 */
using System;
using System.Collections.Generic;

using MicroSpirometerApp;
using FenvoRo.Common.Examinations;
using FenvoRo.Spirometry;
using FenvoRo.Spirometry.Quality;
using FenvoRo.Spirometry.Interpretations;

namespace ZalraLia
	{
	public class MicroISessionResultsReader
		{
		private System.IO.Stream stream;
		public MicroISessionResultsReader(System.IO.Stream stream)
			{
			this.stream = stream;
			}
		/// <summary>
		/// Reads in a <see cref="FenvoRo.Common.Examinations.Patient"/> from the stream.
		/// </summary>
		/// <returns>Returns the <see cref="FenvoRo.Common.Examinations.Patient"/> object otherwise <value>null</value> if the marker byte is not found.</returns>
		public Patient ReadPatient()
			{
			// The marker byte is consumed even when it does not match, so a failed call still
			// advances the stream by one byte.
			int searchbyte = stream.ReadByte();
			if (searchbyte == 0x00ff - 0x57)
				{
				//we have the magic word.  Now fill in the patient's info.

				Patient patient;

				patient = new Patient();
				patient.Age = (UInt16)stream.ReadByte();
				patient.Gender = (Gender)stream.ReadByte();
				patient.Height = ReadFloat();
				patient.Weight = ReadFloat();
				patient.Origin = (EthnicOrigin)stream.ReadByte();
				return patient;
				}
			return null;
			}
		/// <summary>
		/// Reads in an <see cref="FenvoRo.Spirometry.SpirometryExam"/> from the stream.
		/// </summary>
		/// <returns>An Exam</returns>
		public SpirometryExam ReadExam()
			{

			SpirometryExam exam = new SpirometryExam();

			int pRef = stream.ReadByte();
			int eRefNo = stream.ReadByte();

			// C# evaluates arguments left to right, so the source byte is read before the type
			// byte.
			exam.Interpretation = new Interpretation((InterpretationSource)stream.ReadByte(), (InterpretationType)stream.ReadByte());
			exam.SetNlhepQualityGrade(0, (NlhepQualityGrade)stream.ReadByte());
			exam.SetNlhepQualityGrade(1, (NlhepQualityGrade)stream.ReadByte());
			exam.SetWarnings(0, (ExamWarningFlags)stream.ReadByte());
			exam.SetWarnings(1, (ExamWarningFlags)stream.ReadByte());

			return exam;
			}
		/// <summary>
		/// Reads in a <see cref="FenvoRo.Spirometry.SpirometryTest"/> from the stream.
		/// </summary>
		/// <returns>The test</returns>
		public SpirometryTest ReadTest()
			{
 			// This flag only changes how the ninth float is labelled. Both branches read four
 			// bytes, so the record length stays the same.
 			bool old_firmware = MainForm.firmwareVersion.Trim().Equals("V1.00");

			SpirometryTest test = new SpirometryTest();
			test.Stage = (UInt16)stream.ReadByte();

			DateTime dt = new DateTime();
			// If the stored year is zero, dt keeps its default value, and that default becomes the
			// test's DateTime.
			this.ReadDateTime(ref dt);
			test.DateTime = dt;
			test.AtsQuality = (AtsQualityFlags)stream.ReadByte();
			test.NlhepQuality = (NlhepQualityFlags)stream.ReadByte();
			test.BestTest = (ForcedBestTestType)stream.ReadByte();

			Measurement FEV1 = new Measurement(SpirometryParameter.FEV1.ToString(), this.ReadFloat());
			test.Measurements.Add(new KeyValuePair<String, IMeasurement>(FEV1.Name, FEV1));

			Measurement FVC = new Measurement(SpirometryParameter.FVC.ToString(), this.ReadFloat());
			test.Measurements.Add(new KeyValuePair<String, IMeasurement>(FVC.Name, FVC));

			Measurement FEV1toFVC = new Measurement(SpirometryParameter.FEV1_FVC.ToString(), this.ReadFloat());
			test.Measurements.Add(new KeyValuePair<String, IMeasurement>(FEV1toFVC.Name, FEV1toFVC));

			Measurement FEF2575 = new Measurement(SpirometryParameter.FEF2575.ToString(), this.ReadFloat());
			test.Measurements.Add(new KeyValuePair<String, IMeasurement>(FEF2575.Name, FEF2575));

			Measurement FEF2575_FVC = new Measurement(SpirometryParameter.FEF2575_FVC.ToString(), this.ReadFloat());
			test.Measurements.Add(new KeyValuePair<String, IMeasurement>(FEF2575_FVC.Name, FEF2575_FVC));

			Measurement FEF75 = new Measurement(SpirometryParameter.FEF75.ToString(), this.ReadFloat());
			test.Measurements.Add(new KeyValuePair<String, IMeasurement>(FEF75.Name, FEF75));

			Measurement FEF75_FVC = new Measurement(SpirometryParameter.FEF75_FVC.ToString(), this.ReadFloat());
			test.Measurements.Add(new KeyValuePair<String, IMeasurement>(FEF75_FVC.Name, FEF75_FVC));

			Measurement PEF = new Measurement(SpirometryParameter.PEF.ToString(), this.ReadFloat());
			test.Measurements.Add(new KeyValuePair<String, IMeasurement>(PEF.Name, PEF));

			if (old_firmware)
				{
				Measurement MVV = new Measurement(SpirometryParameter.MVV.ToString(), this.ReadFloat());
				test.Measurements.Add(new KeyValuePair<String, IMeasurement>(MVV.Name, MVV));
				}
			else
				{
				Measurement VEVol = new Measurement(SpirometryParameter.EV.ToString(), this.ReadFloat());
				test.Measurements.Add(new KeyValuePair<String, IMeasurement>(VEVol.Name, VEVol));
				}

			// Fills the first 50 bytes of the existing GraphData array straight from the stream.
			stream.Read(test.GraphData, 0, 50);

			// Each value is a 16-bit big-endian count in hundredths. For example, bytes 0x01 then
			// 0x2C give 300, which becomes 3.00f.
			test.GraphPEF = ((UInt16)stream.ReadByte() << 8 | (UInt16)stream.ReadByte()) / 100.0f;
			test.GraphFVC = ((UInt16)stream.ReadByte() << 8 | (UInt16)stream.ReadByte()) / 100.0f;

			return test;
			}
		private float ReadFloat()
			{
			byte[] buf = new byte[4];
			this.stream.Read(buf, 0, 4);
			// BitConverter uses the machine's byte order, so the four stream bytes are taken in
			// that order.
			return BitConverter.ToSingle(buf, 0);
			}
		/// <summary>
		/// Reads a date and time from the stream.
		/// </summary>
		private bool ReadDateTime(ref DateTime dt)
			{
            int yearLSB = this.stream.ReadByte();
            int yearMSB = this.stream.ReadByte();
            int test_year, test_month, test_day;
            int test_hour, test_min, test_sec;

			// The year is stored with its low byte first. For example, bytes 0x34 then 0x12 give
			// 0x1234.
			test_year = (yearMSB << 8) + yearLSB;
			test_month = this.stream.ReadByte();
			test_day = this.stream.ReadByte();
			test_hour = this.stream.ReadByte();
			test_min = this.stream.ReadByte();
			test_sec = this.stream.ReadByte();

			// All seven bytes have been consumed before this check, so the stream position is the
			// same whether or not the date is used.
			if (test_year == 0)
				{
				return false;
				}

			dt = new DateTime(test_year, test_month, test_day, test_hour, test_min, test_sec);

			return true;
			}
		}
	}
