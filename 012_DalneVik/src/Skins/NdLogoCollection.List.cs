using System;
using System.Collections;
using System.ComponentModel;
using System.IO;

namespace DalneVik.Skins
{
	public partial class NdLogo
	{
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}

		public void WriteStream(Stream stream)
		{
			// Four numbers in a fixed order before the source image; ReadStream reads the same 4.
			SkinStremHelper.WriteNumbers(stream, visible ? 1 : 0, relativeLocation.X, relativeLocation.Y, (int)anchorTo);
			source.WriteStream(stream);
		}

		public void ReadStream(Stream stream)
		{
			int[] n = SkinStremHelper.ReadNumbers(stream, 4);
			visible = n[0] != 0;
			relativeLocation = new System.Drawing.Point(n[1], n[2]);
			// No range check: a number outside 0 to 3 gives an AnchorToStyles value with no name.
			anchorTo = (AnchorToStyles)n[3];
			source.ReadStream(stream);
		}
	}

	public partial class NdLogoCollection : NdItemList<NdLogo>
	{
		protected override System.Collections.Generic.List<NdLogo> Items { get { return logoList; } }

		/// <summary>
		/// Detaches the logo at the index before it leaves the collection.
		/// </summary>
		protected virtual void OnRemoveComplete(int index)
		{
			// Looks the logo up by index, so it must run while the logo is still in logoList.
			logoList[index].PropertyChanged -= new PropertyChangedEventHandler(ItemChanged);
		}

		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}

		public void WriteStream(Stream stream)
		{
			// The count comes first, then each logo.
			SkinStremHelper.WriteNumberStream(stream, logoList.Count);
			foreach (NdLogo logo in logoList)
				logo.WriteStream(stream);
		}

		public void ReadStream(Stream stream)
		{
			int n = SkinStremHelper.ReadNumberStream(stream);
			for (int i = 0; i < n; i++)
			{
				NdLogo logo = new NdLogo();
				logo.ReadStream(stream);
				// Read logos are appended after any already present; the list is not cleared
				// before reading.
				Add(logo);
			}
		}
	}
}
