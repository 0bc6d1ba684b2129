/*
 * Copies whole files through gzip. CompressFile reads the entire source into memory and writes it
 * compressed to the destination. DecompressFile first reads the uncompressed length from the four
 * bytes at the end of the gzip file, then inflates into a buffer of that size and writes it out.
 * Note that the two methods take their paths in opposite order.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Man.Windows.Tools;

internal sealed class FileCompressor {
  public FileCompressor() {
  }

  public static void CompressFile(string destinationPath, string sourcePath) {
    FileStream stream = new FileStream(sourcePath, FileMode.Open);
    byte[] data = new byte[stream.Length];
    try {
      stream.Read(data, 0, Convert.ToInt32(stream.Length));
    } finally {
      stream.Close();
    }

    stream = new FileStream(destinationPath, FileMode.Create);
    GZipStream gzip = new GZipStream(stream, CompressionMode.Compress, false);
    try {
      gzip.Write(data, 0, data.Length);
    } finally {
      gzip.Close();
    }
  }

  public static void DecompressFile(string sourcePath, string destinationPath) {
    FileStream stream = new FileStream(sourcePath, FileMode.Open);
    GZipStream gzip = new GZipStream(stream, CompressionMode.Decompress);
    byte[] sizeBytes = new byte[4];
    int sizePosition = Convert.ToInt32(stream.Length - 4);
    // The gzip trailer's last four bytes hold the uncompressed length. The position is reset to 0
    // afterwards because the gzip reader shares this stream. Each Read asks for up to 100 bytes,
    // so the extra 100 keeps the last read in bounds: with size 250, a read at offset 250 still
    // fits in the 350-byte buffer.
    stream.Position = sizePosition;
    stream.Read(sizeBytes, 0, 4);
    stream.Position = 0;
    int size = BitConverter.ToInt32(sizeBytes, 0);
    byte[] buffer = new byte[size + 100];
    int offset = 0;
    while (true) {
      int read = gzip.Read(buffer, offset, 100);
      if (read == 0) break;
      offset += read;
    }
    stream = new FileStream(destinationPath, FileMode.Create);
    stream.Write(buffer, 0, size);
    stream.Flush();
    stream.Close();

    gzip.Close();
  }
}
