using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pinch_1_windows.Tests
{
    /// <summary>
    /// Makes, in the program's start folder (under dotnet test, the test host's), the archive from db.sql with one
    /// installer, customer and gate, and the Prove folders, emptied of earlier tests' files.
    /// </summary>
    static class Archivio
    {
        public static string Cartella => Application.StartupPath;
        public static string Db => Path.Combine(Cartella, "Database", "db.mdb");
        public static string Prove(string dove) => Path.Combine(Cartella, "Prove", dove);

        public static void Crea()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Db));
            if (File.Exists(Db)) File.Delete(Db);
            foreach (string dove in new[] { "Pinch-1", "Associate", "Temp" })
            {
                if (Directory.Exists(Prove(dove))) Directory.Delete(Prove(dove), true);
                Directory.CreateDirectory(Prove(dove));
            }
            // The program's files beside the exe (pictures, phrases) come along from the test's own folder.
            string bin = Path.GetDirectoryName(typeof(Archivio).Assembly.Location);
            Directory.CreateDirectory(Path.Combine(Cartella, "Img"));
            foreach (string f in Directory.GetFiles(Path.Combine(bin, "Img")))
                File.Copy(f, Path.Combine(Cartella, "Img", Path.GetFileName(f)), true);
            foreach (string f in new[] { "setting.ini", "italiano.txt" })
                File.Copy(Path.Combine(bin, f), Path.Combine(Cartella, f), true);
            Esegui(File.ReadAllText(Path.Combine(bin, "db.sql")));
            Esegui("INSERT INTO TBL_Installatore (ID, RagioneSociale, Indirizzo) VALUES (1, 'Installatore Rossi', 'Via Roma 1');"
                + "INSERT INTO TBL_Cliente (ID, IDInstallatore, RagioneSociale, Indirizzo) VALUES (1, 1, 'Cliente Bianchi', 'Via Po 2');"
                + "INSERT INTO TBL_Cancello (ID, IDCliente, IDTipoCancello, Riferimento, Rapporto) VALUES (1, 1, 1, 'Cancello 1', 'R-7');");
        }

        public static void Esegui(string sql)
        {
            using (var cn = new SqliteConnection("Data Source=" + Db))
            {
                cn.Open();
                using (var cmd = new SqliteCommand(sql, cn)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The text of a PDF by pdftotext, each page ended by a form feed.</summary>
        public static string TestoPdf(string pdf)
        {
            var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string testo = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return testo;
        }

        /// <summary>Files an archived test of gate 1 at a position, its curve in Prove/Associate.</summary>
        public static void Prova(int idPosizione, string riferimento, string file, byte[] contenuto)
        {
            Esegui("INSERT INTO TBL_Prove (IDCancello, IDPosizione, Riferimento, NomeFile, Nota) VALUES (1, " + idPosizione
                + ", '" + riferimento + "', '" + file + "', '')");
            File.WriteAllBytes(Path.Combine(Prove("Associate"), file), contenuto);
        }

        /// <summary>
        /// The instrument's compact file (type 1): header Fd, Td [ms], Fs, Fe, then 600 points 10 ms apart:
        /// 0 N until 1 s, a peak of fd at 1.05 s, down to fs by 1.3 s, fs until 5 s, fe after.
        /// </summary>
        public static byte[] Tipo1(int fd, int tdMs, int fs, int fe)
        {
            byte[] b = new byte[1210];
            Scrivi(b, 2, fd); Scrivi(b, 4, tdMs); Scrivi(b, 6, fs); Scrivi(b, 8, fe);
            for (int i = 0; i < 600; i++)
                Scrivi(b, 10 + 2 * i, Curva(i * 10, fd, fs, fe));
            return b;
        }

        /// <summary>The raw file (type 0): the same curve as 6000 samples 1 ms apart.</summary>
        public static byte[] Tipo0(int fd, int fs, int fe)
        {
            byte[] b = new byte[12000];
            for (int i = 0; i < 6000; i++)
                Scrivi(b, 2 * i, Curva(i, fd, fs, fe));
            return b;
        }

        static int Curva(int ms, int fd, int fs, int fe)
        {
            if (ms < 1000) return 0;
            if (ms <= 1050) return fd * (ms - 1000) / 50;
            if (ms <= 1300) return fd - (fd - fs) * (ms - 1050) / 250;
            return ms < 5000 ? fs : fe;
        }

        // Values are two 7-bit bytes, high first.
        static void Scrivi(byte[] b, int k, int v) { b[k] = (byte)(v / 128); b[k + 1] = (byte)(v % 128); }
    }
}
