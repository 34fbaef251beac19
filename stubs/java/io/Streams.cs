// Stand-in for java.io's streams, File and exceptions (Java class library), over System.IO.
namespace java.io
{
	public abstract class InputStream : java.lang.Object
	{
		public abstract int read();

		public virtual int read(byte[] b)
		{
			int n = 0;
			for (int c; n < b.Length && (c = read()) >= 0; n++) b[n] = (byte)c;
			return n == 0 && b.Length > 0 ? -1 : n;
		}

		public virtual int available() { return 0; }

		public virtual void close() { }

		internal byte[] readAll()
		{
			var all = new System.IO.MemoryStream();
			byte[] buffer = new byte[8192];
			for (int n; (n = read(buffer)) > 0;) all.Write(buffer, 0, n);
			return all.ToArray();
		}
	}

	public class ByteArrayInputStream : InputStream
	{
		private readonly System.IO.Stream stream;

		public ByteArrayInputStream(byte[] buf) : this(new System.IO.MemoryStream(buf, false)) { }

		internal ByteArrayInputStream(System.IO.Stream stream) { this.stream = stream; }

		public override int read() { return stream.ReadByte(); }

		public override int read(byte[] b)
		{
			if (b.Length == 0) return 0;
			int n = stream.Read(b, 0, b.Length);
			return n == 0 ? -1 : n;
		}

		public override int available() { return (int)(stream.Length - stream.Position); }

		/// <summary>
		/// Disposes the stream, so a read after close throws, unlike Java, where closing a
		/// ByteArrayInputStream has no effect.
		/// </summary>
		public override void close() { stream.Dispose(); }
	}

	/// <summary>
	/// Extends ByteArrayInputStream here, where Java's FileInputStream extends InputStream
	/// directly.
	/// </summary>
	public class FileInputStream : ByteArrayInputStream
	{
		public FileInputStream(string name) : base(open(name)) { }

		public FileInputStream(File file) : this(file.ToString()) { }

		private static System.IO.Stream open(string name)
		{
			try { return System.IO.File.OpenRead(name); }
			catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException || e is System.ArgumentException)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")");
			}
		}
	}

	public abstract class OutputStream : java.lang.Object
	{
		public abstract void write(int b);

		public virtual void write(byte[] b) { foreach (byte x in b) write(x); }

		public virtual void close() { }
	}

	public class ByteArrayOutputStream : OutputStream
	{
		private readonly System.IO.MemoryStream buffer = new System.IO.MemoryStream();

		public override void write(int b) { buffer.WriteByte((byte)b); }

		public override void write(byte[] b) { buffer.Write(b, 0, b.Length); }

		// Decodes with the platform charset, UTF-8 here, which String.getBytes(string) encodes with.
		public override string toString() { return System.Text.Encoding.UTF8.GetString(buffer.ToArray()); }
	}

	public class FileOutputStream : OutputStream
	{
		private readonly System.IO.Stream stream;

		public FileOutputStream(File file)
		{
			try { stream = System.IO.File.Create(file.ToString()); }
			catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException)
			{
				throw new FileNotFoundException(file + " (" + e.Message + ")");
			}
		}

		public override void write(int b) { stream.WriteByte((byte)b); }

		public override void write(byte[] b) { stream.Write(b, 0, b.Length); }

		public override void close() { stream.Dispose(); }
	}

	public class PrintStream : OutputStream
	{
		private readonly System.IO.TextWriter writer;

		internal PrintStream(System.IO.TextWriter writer) { this.writer = writer; }

		/// <summary>
		/// Writes the byte as the char of that value to a text writer, so bytes above 127 come out
		/// as characters, not raw bytes as in Java.
		/// </summary>
		public override void write(int b) { writer.Write((char)b); }

		public void println(string x) { writer.WriteLine(x ?? "null"); writer.Flush(); }

		public void println(object x) { println(x == null ? "null" : java.lang.Object.instancehelper_toString(x)); }
	}

	public class File : java.lang.Object
	{
		private readonly string path;

		public File(string pathname) { path = pathname; }

		public string getName() { return System.IO.Path.GetFileName(path); }

		public bool isDirectory() { return System.IO.Directory.Exists(path); }

		public bool exists() { return System.IO.File.Exists(path) || System.IO.Directory.Exists(path); }

		/// <summary>
		/// Path.GetFullPath also resolves "." and "..", which Java's getAbsolutePath leaves in
		/// place.
		/// </summary>
		public string getAbsolutePath() { return System.IO.Path.GetFullPath(path); }

		public override string toString() { return path; }
	}

	public class IOException : java.lang.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
		public IOException(string message, System.Exception cause) : base(message, cause) { }
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}
}
