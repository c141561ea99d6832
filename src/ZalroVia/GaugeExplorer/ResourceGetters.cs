namespace ZalroVia.GaugeExplorer
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Reflection;

	public class ResourceGetters
	{
		public static Image GetImageFromResources(string sName)
		{
			// initialize locals
			Stream strImage			= null;
			// Any failure, including no resource found, where Image.FromStream gets null, yields
			// null instead of an exception.
			try
			{
				// get the executing assembly
				Assembly asmExec		= Assembly.GetExecutingAssembly();
				// retrieve all resource names for assembly
				string[] sResources		= asmExec.GetManifestResourceNames();

				// try to load it by its name
				strImage				= asmExec.GetManifestResourceStream(sName);
				// if the asking by name didn't succeed, ask by the ending of the name
				if (strImage == null)
				{
					// The fallback matches case-insensitively on the end of the full resource
					// name, so "icon.bmp" finds "Namespace.Images.icon.bmp"; the first match in
					// manifest order is used.
					foreach (string sResource in sResources)
					{
						if (sResource.ToUpper().EndsWith(sName.ToUpper()))
						{
							strImage	= asmExec.GetManifestResourceStream(sResource);
							break;
						}
					}
				}
				// return created image
				return Image.FromStream(strImage);
			}
			catch
			{
				// return null
				return null;
			}
		}
	}
}
