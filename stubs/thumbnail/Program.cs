// Stand-in for the image thumbnail tool of the portable editions (idpimg.exe in edition 2,
// ibpimg.exe in edition 3) that ThumbnailCreation.CreateThumbnailImages starts with
// "<list file>" "<destination folder>": the real tool can't be had. The list file is the one
// Backup writes (UTF-16, one "<local path><<<remote path>" line per image). For each image it
// writes three scaled-down JPEG copies, <destination>/<remote path>_THINT, _THSML and _THTIN, the
// names ThumbnailCreation.ParseThumbnailFile then lists for upload beside the image's copy in the
// storage. A listed file that is not an image gets none.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace ThumbnailStub
{
    static class Program
    {
        // Largest width or height of each thumbnail kind.
        static readonly string[] NAMES = { "_THINT", "_THSML", "_THTIN" };
        static readonly int[] SIZES = { 800, 240, 80 };

        static int Main(string[] args)
        {
            if (args.Length < 2 || !File.Exists(Native(args[0])))
                return 1;
            byte[] data = File.ReadAllBytes(Native(args[0]));
            // Backup writes the list as UTF-16; a byte order mark, if any, names the encoding.
            bool unicode = data.Length > 1 && data[1] == 0;
            string text;
            using (var reader = new StreamReader(new MemoryStream(data), unicode ? Encoding.Unicode : Encoding.UTF8, true))
                text = reader.ReadToEnd();
            foreach (string line in text.Split('\r', '\n'))
            {
                int i = line.LastIndexOf("<<");
                if (i <= 0)
                    continue;
                try
                {
                    using (var image = Image.FromFile(Native(line.Substring(0, i))))
                    {
                        for (int k = 0; k < NAMES.Length; k++)
                            Save(image, Native(args[1]) + "/" + Native(line.Substring(i + 2)) + NAMES[k], SIZES[k]);
                    }
                }
                catch (Exception)
                {
                    // Not an image, or unreadable: no thumbnail.
                }
            }
            return 0;
        }

        static void Save(Image image, string path, int max)
        {
            double scale = Math.Min(1.0, (double)max / Math.Max(image.Width, image.Height));
            int w = Math.Max(1, (int)(image.Width * scale)), h = Math.Max(1, (int)(image.Height * scale));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var thumb = new Bitmap(w, h))
            {
                using (var g = Graphics.FromImage(thumb))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, 0, 0, w, h);
                }
                thumb.Save(path, ImageFormat.Jpeg);
            }
        }

        /// <summary>A path as this machine takes it: "/" separators, and no drive letter (as MONO_IOMAP).</summary>
        static string Native(string p)
        {
            p = p.Replace('\\', '/');
            return p.Length >= 2 && p[1] == ':' && char.IsLetter(p[0]) ? p.Substring(2) : p;
        }
    }
}
