/*
 * Reads and writes a Python file modifier. After the synched-object base come the flags, the
 * script name, the receiver references and the parameters, with each list preceded by a uint32
 * count. Create writes the same layout in the order Parse reads it.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	/// <summary>
	/// A modifier that runs a Python script, with the objects it notifies and its parameters.
	/// </summary>
	public sealed class plPythonFileMod : plSynchedObject
	{
		public hsBitVector Flags;
		public UruString PyFile;
		public UruObjectRef[] Receivers;
		public plPythonParameter[] Params;

		public plPythonFileMod()
		{
		}

		public plPythonFileMod(IndexEntry idx, BinaryReader reader)
			: base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();
			Flags.Read(r);
			PyFile = new UruString(r);
			Receivers = new UruObjectRef[r.ReadUInt32()];
			for (int i = 0; i < Receivers.Length; i++)
				Receivers[i].ReadIn(r);
			Params = new plPythonParameter[r.ReadUInt32()];
			for (int i = 0; i < Params.Length; i++)
			{
				Params[i] = new plPythonParameter();
				Params[i].Read(r);
			}
			return r;
		}

		public override void Create(BinaryWriter writer)
		{
			base.Create(writer);
			Flags.Write(writer);
			PyFile.WriteOut(writer);
			// The lengths are cast to uint so each count takes the four bytes ReadUInt32 expects,
			// and empty lists write a count of 0.
			writer.Write((uint)Receivers.Length);
			foreach (UruObjectRef receiver in Receivers)
				receiver.Write(writer);
			writer.Write((uint)Params.Length);
			foreach (plPythonParameter param in Params)
				param.Write(writer);
		}
	}
}
