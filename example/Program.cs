using System;
using XmlConfig;

namespace Example
{
	/// <summary>
	/// Opens FILE, sets NAME to VALUE when VALUE is given, and prints NAME's value.
	/// </summary>
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("usage: dotnet run --project example -- FILE NAME [VALUE]");
				return 1;
			}

			Settings settings = new Settings(args[0]);
			if (args.Length > 2)
				settings.Set(args[1], args[2]);

			Console.WriteLine(settings.Get(args[1]));
			return 0;
		}
	}
}
