/*
 * Holds a string of up to 4095 characters with a 4-bit mask and converts it to and from a binary
 * stream. The stream form is a 16-bit header, with the length in the low 12 bits and the mask in
 * the top 4, followed by one byte per character. Each byte is stored plain, bitwise inverted or
 * XORed, depending on the mask. ReadIn and WriteOut switch on the same three cases.
 */
using System;
using System.IO;

namespace Solririo
{
    /// <summary>
    /// Represents an obfuscated string used by Uru for file paths and things like
    /// that.
    /// </summary>
    public struct UruString
    {
        string m_Text;
        byte m_XorMask;

        public string Text
        {
            get { return m_Text; }
            set
            {
                // A null value is stored as an empty string rather than rejected.
                if (value == null)
                {
                    m_Text = "";
                    return;
                }
                // The limit keeps the length within the 12 low bits of the header.
                if (value.Length > 4095)
                {
                    throw new Exception("UruString is too large (max 4095 bytes).");
                }
                m_Text = value;
            }
        }

        public byte XorMask
        {
            get { return m_XorMask; }
            set
            {
                // The mask has to fit in the header's top 4 bits.
                if (value > 15) throw new Exception("XorMask must be from 0 to 15");
                m_XorMask = value;
            }
        }

        /// <summary>
        /// Two header bytes plus one byte per character, so "abc" gives 5.
        /// </summary>
        public int Size { get { return 2 + m_Text.Length; } }

        public UruString(string NewString, byte NewXorMask)
        {
            // A struct constructor must assign every field before it may call the property
            // setters.
            m_Text = "";
            m_XorMask = 0;

            Text = NewString;
            XorMask = NewXorMask;
        }

        public UruString(BinaryReader Reader)
        {
            m_Text = "";
            m_XorMask = 0;

            ReadIn(Reader);
        }

        public string ReadIn(BinaryReader Reader)
        {
            ushort Control = Reader.ReadUInt16();
            // For example, header 0x3005 gives length 5 and mask 3.
            short Length = (short)(Control & 0x0FFF);
            int XorMask = Control / 0x1000;
            m_XorMask = (byte)XorMask;
            char[] Chars;
            int i, j;


            switch (XorMask)
            {
                case 0x00:
                    m_Text = new string(Reader.ReadChars(Length));
                    break;

                // Mask 15 inverts each byte, which is the same as XOR with 0xFF.
                case 0x0F:
                    Chars = new char[Length];
                    for (i = 0; i < Length; i++)
                    {
                        Chars[i] = (char)(~Reader.ReadByte() & 0xFF);
                    }
                    m_Text = new string(Chars);
                    break;

                default:
                    // Copies the mask into the high nibble, so mask 3 becomes 0x33 and every byte
                    // is XORed with it.
                    XorMask |= XorMask * 16;
                    Chars = new char[Length];
                    for (j = 0; j < Length; j++)
                    {
                        Chars[j] = (char)((Reader.ReadByte() ^ XorMask) & 0xFF);
                    }
                    m_Text = new string(Chars);
                    break;
            }

            return m_Text;
        }

        public void WriteOut(BinaryWriter Writer)
        {
            // The length fits in 12 bits because the Text setter rejects more than 4095
            // characters; length 5 with mask 3 writes 0x3005.
            Writer.Write((ushort)(m_Text.Length | m_XorMask * 0x1000));
            byte[] Chars = new byte[m_Text.Length];
            int i, j;
            switch (m_XorMask)
            {
                case 0x00:
                    // Each char is narrowed to its low byte.
                    for (i = 0; i < m_Text.Length; i++) Chars[i] = (byte)m_Text[i];
                    break;

                case 0x0F:
                    for (i = 0; i < m_Text.Length; i++) Chars[i] = (byte)~m_Text[i];
                    break;

                default:
                    byte XorByte = (byte)(m_XorMask | m_XorMask * 16);
                    for (j = 0; j < m_Text.Length; j++) Chars[j] = (byte)(XorByte ^ (byte)m_Text[j]);
                    break;
            }
            Writer.Write(Chars);
        }

        public override string ToString()
        {
            return m_Text;
        }
    }
}
