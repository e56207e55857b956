/*
 * Holds four floats in one Vector4 and moves them to and from a binary stream as sixteen bytes.
 * Read and Write use the same X, Y, Z, W order, so a written value reads back unchanged. Implicit
 * conversions let callers pass it where a Vector4 is expected and the reverse.
 */
using System.IO;
using Microsoft.DirectX;

namespace Solririo.PRPExplorer.PRPClasses
{
    public sealed class hsRGBA
    {
        /// <summary>
        /// Kept as a field, not a property, so the component setters below can change X, Y, Z or W
        /// in place. Through a property they would change only a copy of the struct.
        /// </summary>
        private Vector4 RGBA = Vector4.Empty;

        public Vector4 Vector
        {
            set
            {
                this.RGBA = value;
            }

            get
            {
                return this.RGBA;
            }
        }

        public float W
        {
            get
            {
                return this.RGBA.W;
            }
            set
            {
                this.RGBA.W = value;
            }
        }

        public float X
        {
            get
            {
                return this.RGBA.X;
            }
            set
            {
                this.RGBA.X = value;
            }
        }
        public float Y
        {
            get
            {
                return this.RGBA.Y;
            }
            set
            {
                this.RGBA.Y = value;
            }
        }
        public float Z
        {
            get
            {
                return this.RGBA.Z;
            }
            set
            {
                this.RGBA.Z = value;
            }
        }

        public void Read(BinaryReader r)
        {
            this.RGBA.X = r.ReadSingle();
            this.RGBA.Y = r.ReadSingle();
            this.RGBA.Z = r.ReadSingle();
            this.RGBA.W = r.ReadSingle();
        }

        public void Write(BinaryWriter w)
        {
            w.Write(this.RGBA.X);
            w.Write(this.RGBA.Y);
            w.Write(this.RGBA.Z);
            w.Write(this.RGBA.W);
        }

        /// <summary>
        /// Returns a copy of the struct, so changing the result leaves this object untouched. A
        /// null argument throws when Vector is read.
        /// </summary>
        public static implicit operator Vector4(hsRGBA rgba)
        {
            return rgba.Vector;
        }

        /// <summary>
        /// Each conversion allocates a new object, so two conversions of one vector give separate
        /// instances.
        /// </summary>
        public static implicit operator hsRGBA(Vector4 vector)
        {
            hsRGBA retval = new hsRGBA();
            retval.Vector = vector;
            return retval;
        }
    }
}
