/*
 * Reads binary scene records into objects: clothing items, an interface modifier, a layer
 * animation, particle subsets, mesh subsets, compressed vertex data and bounding boxes. Each type
 * reads its fields in a fixed order from a BinaryReader, so it must consume exactly its record's
 * bytes and leave the stream at the next record; the Seek calls skip runs that are not kept, which
 * preserves that position. The keyed classes read in Parse after their base class; the others read
 * in their constructors. Several readers throw Exception when a check value does not match, and
 * stored positions swap Y and Z, which is undone on read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Solririo.PRPExplorer.PRPClasses;

namespace Solririo.PRPExplorer.PRPClasses
{
    public sealed class plClothingItem : hsKeyedObject
    {
        public struct ClothingFeatureTextures
        {
            public int TextureID;
            /// <summary>
            /// Filled by ReadIn only after the object is created, one per texture entry.
            /// </summary>
            public UruPrpUtils.UruObjectRef TextureRef;
        }
        public struct ClothingFeatures
        {
            public UruString FeatureName;
            public int TextureCount;
            /// <summary>
            /// Holds TextureCount entries; the count is a single byte in the stream, so a feature
            /// has at most 255 textures.
            /// </summary>
            public ClothingFeatureTextures[] texstruct;
        }
        //
        public UruString     ItemName;
        public byte          ClothingGroup;
        public byte          ClothingType;
        public UruString     AttributeList;
        public UruString     FriendlyName;
        public UruPrpUtils.UruObjectRef     Icon;
        public ClothingFeatures[] Features;
        /// <summary>
        /// HQ, MQ and LQ are created here, so they stay usable but unread when their presence flag
        /// in the stream is false.
        /// </summary>
        public UruPrpUtils.UruObjectRef HQ = new UruPrpUtils.UruObjectRef();
        public UruPrpUtils.UruObjectRef MQ = new UruPrpUtils.UruObjectRef();
        public UruPrpUtils.UruObjectRef LQ = new UruPrpUtils.UruObjectRef();
        /// <summary>
        /// Unlike HQ, MQ and LQ, this reference has no presence flag and is always read as the last
        /// field.
        /// </summary>
        public UruPrpUtils.UruObjectRef ClothingItem = new UruPrpUtils.UruObjectRef();
        //
        public plClothingItem()
        {
        }
        public plClothingItem(IndexEntry idx, System.IO.BinaryReader reader) : base(idx, reader)
        {
            // Reads the type's own fields as soon as the base constructor has run.
            Parse();
        }
        protected override System.IO.BinaryReader Parse()
        {
            // Reads on from the reader returned by base.Parse(), so the inherited fields come
            // first in the stream.
            System.IO.BinaryReader r = base.Parse();
            ItemName.ReadIn(r);
            ClothingGroup = r.ReadByte();
            ClothingType  = r.ReadByte();
            // This 16-bit value is not kept, but it must be read so the attribute list that
            // follows starts at the right byte.
            short __unknown__ = r.ReadInt16();
            AttributeList.ReadIn(r);
            FriendlyName.ReadIn(r);
            bool hasicon = r.ReadBoolean();
            // Icon always gets a new object, but its data is only read when the preceding flag is
            // true.
            Icon = new UruPrpUtils.UruObjectRef();
            if(hasicon == true)
            {
                Icon.ReadIn(r);
            }
            // Feature count as a 32-bit int, followed by that many features, each holding a name,
            // a one-byte texture count and that many (byte ID, object reference) pairs.
            int count = r.ReadInt32();
            Features = new ClothingFeatures[count];
            for(int i = 0; i < count; i++)
            {
                Features[i] = new ClothingFeatures();
                Features[i].FeatureName = new UruString(r);
                Features[i].TextureCount = Convert.ToInt32(r.ReadByte());
                Features[i].texstruct = new ClothingFeatureTextures[Features[i].TextureCount];
                for(int j = 0; j < Features[i].TextureCount; j++)
                {
                    Features[i].texstruct[j] = new ClothingFeatureTextures();
                    Features[i].texstruct[j].TextureID = Convert.ToInt32(r.ReadByte());
                    Features[i].texstruct[j].TextureRef = new UruPrpUtils.UruObjectRef();
                    Features[i].texstruct[j].TextureRef.ReadIn(r);
                }
            }
            // Each quality reference has its own boolean flag just before it; a false flag means
            // no reference bytes follow.
            bool hashq = r.ReadBoolean();
            if(hashq == true)
            {
                HQ.ReadIn(r);
            }
            bool hasmq = r.ReadBoolean();
            if(hasmq == true)
            {
                MQ.ReadIn(r);
            }
            bool haslq = r.ReadBoolean();
            if(haslq == true)
            {
                LQ.ReadIn(r);
            }
            ClothingItem.ReadIn(r);
            return null;
        }
    }
    public sealed class plInterfaceInfoModifier : hsKeyedObject
    {
        public UruPrpUtils.UruObjectRef[] references;
        //
        public plInterfaceInfoModifier()
        {
        }
        public plInterfaceInfoModifier(IndexEntry idx, System.IO.BinaryReader reader) : base(idx, reader )
        {
            Parse();
        }
        protected override System.IO.BinaryReader Parse()
        {
            System.IO.BinaryReader r = base.Parse();
            // Eight bytes are read and discarded before the 32-bit reference count.
            long __unknown__ = r.ReadInt64();
            int count = r.ReadInt32();
            references = new UruPrpUtils.UruObjectRef[count];
            for(int i = 0; i < count; i++)
            {
                references[i].ReadIn(r);
            }
            return null;
        }
    }
    public sealed class plLayerAnimation : plSynchedObject
    {
        public UruPrpUtils.UruObjectRef LayerRef;
        //
        public plLayerAnimation()
        {
        }
        public plLayerAnimation(IndexEntry idx, System.IO.BinaryReader reader) : base(idx, reader)
        {
            Parse();
        }
        protected override System.IO.BinaryReader Parse()
        {
            System.IO.BinaryReader r = base.Parse();
            // The only field this type adds after what base.Parse() reads.
            LayerRef.ReadIn(r);
            return null;
        }
    }
    public struct ParticleSubsetInfo
    {
        public Vector4 pssiFloat;
        public Vector3[] pssiVerts;
        public ParticleSubsetInfo(BinaryReader r, bool pssMarker)
        {
            // Skips 8 bytes before the four floats that every entry has.
            r.BaseStream.Seek(8, SeekOrigin.Current);
            pssiFloat.X = r.ReadSingle();
            pssiFloat.Y = r.ReadSingle();
            pssiFloat.Z = r.ReadSingle();
            pssiFloat.W = r.ReadSingle();
            // Marker entries carry two extra three-float vertices (24 bytes); entries without the
            // marker leave pssiVerts null.
            if (pssMarker)
            {
                pssiVerts = new Vector3[2];
                pssiVerts[0].X = r.ReadSingle();
                pssiVerts[0].Y = r.ReadSingle();
                pssiVerts[0].Z = r.ReadSingle();
                pssiVerts[1].X = r.ReadSingle();
                pssiVerts[1].Y = r.ReadSingle();
                pssiVerts[1].Z = r.ReadSingle();
            }
            else
            {
                pssiVerts = null;
            }
        }
    }
    public class ParticleSubset
    {
        public ushort pssType;
        public bool pssMarker;
        public ParticleSubsetInfo[] pssData;
        public ParticleSubset(BinaryReader r)
        {
            // A 16-bit type value selects the layout: only 0x022F and 0x0239 carry data, 0x8000
            // ends the subset with nothing more read, and any other value throws.
            pssType = r.ReadUInt16();
            switch (pssType)
            {
                case 0x022F:
                case 0x0239:
                    {
                        // A stored 1 sets the marker; in that case the next int must be zero or
                        // the stream is rejected.
                        pssMarker = (r.ReadInt32() == 1);
                        if (pssMarker && r.ReadInt32() != 0) { throw new Exception("Bad ParticleStream"); }
                        r.BaseStream.Seek(12, SeekOrigin.Current);
                        int lenData = r.ReadInt32();
                        pssData = new ParticleSubsetInfo[lenData];
                        // Each entry is 24 bytes, or 48 with the marker, because
                        // ParticleSubsetInfo reads the extra vertices only then.
                        for (int i = 0; i < lenData; i++)
                        {
                            pssData[i] = new ParticleSubsetInfo(r, pssMarker);
                        }
                    }
                    break;
                case 0x8000:
                    break;
                default:
                    throw new Exception("Bad ParticleStream");
            }
        }
    }
    public class MeshSubset
    {
        public string Parent;
        public bool bBlend;
        public Vector3 Min;
        public Vector3 Max;
        public Vector3 Mid;
        public float radius;
        public float distance;
        public bool bInFrustrum = true;
        public Matrix[] transform = new Matrix[2];
        public int MaterialIndex;
        public int meshindex;
        public int vertoffset;
        public int vertcount;
        public int surfaceindex;
        public int trioffset;
        public int tricount;
        public int zBias;
        public bool gFlag;
        public bool noCull;
        public int BlendFlag;
        public int BlendIndex;
        public MeshSubset(string parent, int ZBias, BinaryReader r)
        {
            Parent = parent;
            zBias = ZBias;
            // The record must open with the value 1.
            if (r.ReadInt32() != 1) { throw new Exception("Bad Subset1"); }
            MaterialIndex = r.ReadInt32();
            // Each group of four floats fills a column of the matrix, with the second and third
            // indices swapped on both sides, so the matrix uses the same Y/Z swap as positions.
            for (int i = 0; i < 2; i++)
            {
                transform[i].M11 = r.ReadSingle(); transform[i].M31 = r.ReadSingle(); transform[i].M21 = r.ReadSingle(); transform[i].M41 = r.ReadSingle();
                transform[i].M13 = r.ReadSingle(); transform[i].M33 = r.ReadSingle(); transform[i].M23 = r.ReadSingle(); transform[i].M43 = r.ReadSingle();
                transform[i].M12 = r.ReadSingle(); transform[i].M32 = r.ReadSingle(); transform[i].M22 = r.ReadSingle(); transform[i].M42 = r.ReadSingle();
                transform[i].M14 = r.ReadSingle(); transform[i].M34 = r.ReadSingle(); transform[i].M24 = r.ReadSingle(); transform[i].M44 = r.ReadSingle();
            }
            // Only the second matrix is inverted, in place.
            transform[1].Invert();
            // f1 and f2 are not kept, but they choose how many bytes are skipped further down.
            int f1 = r.ReadInt32();
            int f2 = r.ReadInt32();
            if (r.ReadInt32() != 0) { throw new Exception("Bad Subset2"); }
            // Bounds are stored as X, Z, Y and put back into X, Y, Z.
            Min.X = r.ReadSingle(); Min.Z = r.ReadSingle(); Min.Y = r.ReadSingle();
            Max.X = r.ReadSingle(); Max.Z = r.ReadSingle(); Max.Y = r.ReadSingle();
            // Mid is the box centre and radius the half-diagonal: Min (0,0,0) and Max (2,2,2) give
            // Mid (1,1,1) and radius √3 ≈ 1.732.
            Mid = Max+Min;
            Mid.Scale(0.5f);
            radius = (Mid - Min).Length();
            r.BaseStream.Seek(72, SeekOrigin.Current); //Primitives stuff, Unknown usage
            // Bit 0 of f2 picks the size of the block to skip: 104 bytes when clear, 32 when set.
            if ((f2 & 1) == 0)
            {
                r.BaseStream.Seek(104, SeekOrigin.Current); //usually some sort of Unknown
            }
            else
            {
                r.BaseStream.Seek(32, SeekOrigin.Current); //something about lighting
            }
            BlendFlag = r.ReadInt32();
            BlendIndex = r.ReadInt32();
            r.BaseStream.Seek(14, SeekOrigin.Current);
            // Bit 0x10 of f1 adds four bytes before the mesh index.
            if ((f1 & 0x10) != 0)
            {
                r.BaseStream.Seek(4, SeekOrigin.Current);
            }
            meshindex = r.ReadInt32();
            // Two ints are read and discarded.
            r.ReadInt32();
            r.ReadInt32();
            vertoffset = r.ReadInt32();
            // The vertex offset is stored twice, and the copies must match.
            if (r.ReadInt32() != vertoffset) { throw new Exception("Bad Subset3"); }
            vertcount = r.ReadInt32();
            surfaceindex = r.ReadInt32();
            trioffset = r.ReadInt32();
            tricount = r.ReadInt32();
        }
    }
    public struct SubsetGroup
    {
        public int flag;
        public int[] indexes;
        public SubsetGroup(BinaryReader r)
        {
            flag = r.ReadInt32();
            int lenIndexes = r.ReadInt32();
            indexes = new int[lenIndexes];
            for (int i = 0; i < lenIndexes; i++)
            {
                indexes[i] = r.ReadInt32();
            }
        }
    }
    /// <summary>
    /// Reads a 32-bit count followed by that many 16-bit indices.
    /// </summary>
    public class Surface
    {
        public short[] indices;
        public Surface(BinaryReader r)
        {
            int index_count = r.ReadInt32();
            indices = new short[index_count];
            for (int i = 0; i < index_count; i++)
            {
                indices[i] = r.ReadInt16();
            }
        }
    }
    public class MeshData
    {
        public ushort vertexCount;
        public UruTexVertex[] vertices;
        public Surface[] surfaces;
        public MeshData(BinaryReader r)
        {
            ushort[] wn = new ushort[3];
            ushort[] w = new ushort[4];
            ushort[] color = new ushort[4];
            float[] n = new float[3];
            float[] lastn = new float[3];
            byte[] chan = new byte[4];
            float[] lastweight = new float[4];

            // The first byte packs the vertex layout; 8 bytes are skipped before the 16-bit vertex
            // count.
            byte pat = r.ReadByte();
            r.BaseStream.Seek(8, SeekOrigin.Current);
            vertexCount = r.ReadUInt16();
            vertices = new UruTexVertex[vertexCount];

            // Bit 6 marks skin weights, bits 4–5 give the number of blend weights (0–3) and bits
            // 0–3 the number of texture channels; for example 0x52 gives 1, 1 and 2.
            int numskinweights = pat >> 6 & 0x01;
            int numblendweights = pat >> 4 & 0x03;
            int numtextureweights = pat & 0x0F;

            ushort[] twn = new ushort[numtextureweights * 3];
            float[] twnlast = new float[numtextureweights * 3];
            for (int i = 0; i < numtextureweights * 3; i++)
            {
                twn[i] = 0;
            }

            for (int i = 0; i < vertexCount; i++ )
            {
                for (int j = 0; j < 3; j++)
                {
                    // Each coordinate is run-coded: when its counter is zero, a float base and a
                    // 16-bit run length are read, then every vertex adds a 16-bit step divided by
                    // 1024, so base 2.0 with step 512 gives 2.5.
                    if (wn[j] == 0)
                    {
                        lastn[j] = r.ReadSingle();
                        wn[j] = r.ReadUInt16();
                    }
                    n[j] = lastn[j] + (r.ReadUInt16()/1024.0f);
                    wn[j]--;
                }
                // The stored order X, Z, Y is swapped back here.
                vertices[i].X = n[0];
                vertices[i].Z = n[1];
                vertices[i].Y = n[2];
                float[] weight = new float[4];
                // Blend weights use the same run coding with steps divided by 32768; only the
                // first weight is kept as Blend.
                for (int j = 0; j < numblendweights; j++)
                {
                    if (w[j] == 0)
                    {
                        lastweight[j] = r.ReadSingle();
                        w[j] = r.ReadUInt16();
                    }
                    weight[j] = lastweight[j] + (r.ReadUInt16()/32768.0f);
                    w[j]--;
                }
                // Four extra bytes follow the weights only when the layout has both skin and blend
                // weights.
                if (numskinweights > 0 && numblendweights > 0)
                {
                    r.BaseStream.Seek(4, SeekOrigin.Current);
                }
                vertices[i].Blend = weight[0];
                // Normals are signed 16-bit values scaled to about -1..1, also stored with Z
                // before Y.
                vertices[i].Nx = (r.ReadInt16() / 32767.0f);
                vertices[i].Nz = (r.ReadInt16() / 32767.0f);
                vertices[i].Ny = (r.ReadInt16() / 32767.0f);
                for (int j = 0; j < 4; j++)
                {
                    // The low 15 bits of each channel's header count the vertices in its run; a
                    // set top bit means one byte is read with the header and reused for the whole
                    // run, otherwise a byte is read for every vertex.
                    if ((color[j]&0x7fff) == 0)
                    {
                        color[j] = r.ReadUInt16();
                        if ((color[j]& 0x8000) != 0)
                        {
                            chan[j] = r.ReadByte();
                        }
                    }
                    if ((color[j] & 0x8000) == 0)
                    {
                        chan[j] = r.ReadByte();
                    }
                    color[j]--;
                }
                // Channel 0 goes into the low byte and channel 3 into the high byte of the packed
                // color.
                vertices[i].Color = chan[0] + (uint)(chan[1] << 8) + (uint)(chan[2] << 16) + (uint)(chan[3] << 24);
                float[] tex = new float[numtextureweights*3];
                // Texture coordinates use three values per channel, run-coded with steps divided
                // by 65536; only the first channel's three values are kept.
                for (int j = 0; j < 3*numtextureweights; j++)
                {
                    if (twn[j] == 0)
                    {
                        twnlast[j] = r.ReadSingle();
                        twn[j] = r.ReadUInt16();
                    }
                    tex[j] = twnlast[j] + (r.ReadUInt16()/65536.0f);
                    twn[j]--;
                    
                }
                if (numtextureweights > 0)
                {
                    vertices[i].T0 = tex[0];
                    vertices[i].T1 = tex[1];
                    vertices[i].T2 = tex[2];
                }
            }
            int surfaceLen = r.ReadInt32();
            surfaces = new Surface[surfaceLen];
            for (int i = 0; i < surfaceLen; i++)
            {
                surfaces[i] = new Surface(r);
            }
            // Sixteen bytes after the surfaces are skipped so the stream ends at the following
            // record.
            r.BaseStream.Seek(16, SeekOrigin.Current);
        }
    }
    public class plSpaceTree
    {
        public struct SpaceTreeNode
        {
            public BoundingBox bb;
            public bool IsLeaf;
            public short parent;
            public short left, right;
            public MeshSubset subset;
        }
        /// <summary>
        /// Nodes hold a parent and two child indices as shorts; leaves carry a MeshSubset.
        /// </summary>
        public plSpaceTree.SpaceTreeNode[] node;
    }
    public struct BoundingBox
    {
        public Vector3 Mid;
        public float radius;
        public BoundingBox(BinaryReader reader)
        {
            // Bit 0 of the flags decides at the end whether 72 more bytes belong to the box
            // record.
            int flags = reader.ReadInt32();
            reader.BaseStream.Seek(4, SeekOrigin.Current);
            Vector3 Min;
            Vector3 Max;
            // As in MeshSubset, bounds are stored X, Z, Y; only the centre and half-diagonal
            // radius are kept.
            Min.X = reader.ReadSingle(); Min.Z = reader.ReadSingle(); Min.Y = reader.ReadSingle();
            Max.X = reader.ReadSingle(); Max.Z = reader.ReadSingle(); Max.Y = reader.ReadSingle();
            Mid = Max + Min;
            Mid.Scale(0.5f);
            radius = (Mid - Min).Length();
            if ((flags & 1) == 0)
            {
                reader.BaseStream.Seek(72, SeekOrigin.Current); //dummy
            }
        }
    }
}
