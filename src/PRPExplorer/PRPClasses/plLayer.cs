/*
 * Reads and writes plLayer, a material layer, and reads plActivatorConditionalObject, each after
 * its plSynchedObject base part. The reading constructors hand the reader to the base and then
 * call Parse. Parse takes the reader base.Parse returns and keeps reading from it.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	/// <summary>
	/// A layer of a material: its state, texture transform, colours and texture.
	/// </summary>
	public sealed class plLayer : plSynchedObject
	{
		public UruObjectRef Underlay = new UruObjectRef();
		public hsGMatState State = new hsGMatState();
		public hsMatrix44 Transform = new hsMatrix44();
		public hsRGBA Diffuse = new hsRGBA();
		public hsRGBA Emissive = new hsRGBA();
		public hsRGBA Ambient = new hsRGBA();
		public hsRGBA Specular = new hsRGBA();
		public uint UVWSrc;
		public float Opacity;
		public float LODBias;
		public float SpecularPower;
		public UruObjectRef Texture = new UruObjectRef();
		public UruObjectRef VertexShader = new UruObjectRef();
		public UruObjectRef PixelShader = new UruObjectRef();
		public hsMatrix44 BumpEnvTransform = new hsMatrix44();

		public plLayer()
		{
		}

		public plLayer(IndexEntry idx, BinaryReader reader)
			: base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			// Fields are read in the order the page stores them, and Create writes them in the
			// same order, so a field added to one must go into the other at the same place.
			BinaryReader r = base.Parse();
			Underlay.ReadIn(r);
			State.Read(r);
			Transform.Read(r);
			Diffuse.Read(r);
			Emissive.Read(r);
			Ambient.Read(r);
			Specular.Read(r);
			UVWSrc = r.ReadUInt32();
			Opacity = r.ReadSingle();
			LODBias = r.ReadSingle();
			SpecularPower = r.ReadSingle();
			Texture.ReadIn(r);
			VertexShader.ReadIn(r);
			PixelShader.ReadIn(r);
			BumpEnvTransform.Read(r);
			return r;
		}

		public override void Create(BinaryWriter writer)
		{
			base.Create(writer);
			Underlay.Write(writer);
			State.Write(writer);
			Transform.Write(writer);
			Diffuse.Write(writer);
			Emissive.Write(writer);
			Ambient.Write(writer);
			Specular.Write(writer);
			// These are written as uint32 and single to match the ReadUInt32 and ReadSingle calls
			// in Parse.
			writer.Write(UVWSrc);
			writer.Write(Opacity);
			writer.Write(LODBias);
			writer.Write(SpecularPower);
			Texture.Write(writer);
			VertexShader.Write(writer);
			PixelShader.Write(writer);
			BumpEnvTransform.Write(writer);
		}
	}

	/// <summary>
	/// A condition that is met when one of its activators (detectors) fires.
	/// </summary>
	public sealed class plActivatorConditionalObject : plSynchedObject
	{
		public bool Satisfied;
		public bool Toggle;
		public UruObjectRef[] Activators;

		public plActivatorConditionalObject()
		{
		}

		public plActivatorConditionalObject(IndexEntry idx, BinaryReader reader)
			: base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();
			// Each bool is one byte, as BinaryReader reads it.
			Satisfied = r.ReadBoolean();
			Toggle = r.ReadBoolean();
			// A uint32 count comes first, then that many references.
			Activators = new UruObjectRef[r.ReadUInt32()];
			for (int i = 0; i < Activators.Length; i++)
				Activators[i].ReadIn(r);
			return r;
		}
	}
}
