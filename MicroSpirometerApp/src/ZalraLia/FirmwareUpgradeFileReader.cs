using System.ComponentModel;
using System.IO;

namespace ZalraLia
{
    /// <summary>
    /// Reads an S19 firmware file line by line into a FirmwareUpgradeFile on a worker thread. The
    /// result is the FirmwareUpgradeFile; a bad record or a file without data ends with an error.
    /// </summary>
    class FirmwareUpgradeFileReader : BackgroundWorker
    {
        public FirmwareUpgradeFileReader()
        {
            WorkerReportsProgress = true;
            DoWork += new DoWorkEventHandler(FirmwareUpgradeFileReader_DoWork);
        }

        public void ReadFile(string path)
        {
            RunWorkerAsync(path);
        }

        private void FirmwareUpgradeFileReader_DoWork(object sender, DoWorkEventArgs e)
        {
            FirmwareUpgradeFile file = new FirmwareUpgradeFile();
            using (StreamReader reader = new StreamReader((string)e.Argument))
            {
                long length = reader.BaseStream.Length;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    file.AddLineToBuffer(line.Trim());
                    ReportProgress(length == 0 ? 100 : (int)(reader.BaseStream.Position * 100 / length));
                }
            }
            if (file.m_maxAddress == 0)
                throw new InvalidDataException("The file holds no S1 or S2 firmware records.");
            e.Result = file;
        }
    }
}
