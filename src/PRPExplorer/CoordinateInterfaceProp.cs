/*
 * Edits one coordinate-interface object: a parent scene-object reference, a scrolling list of
 * extra scene-object references, and two sets of two 4x4 float matrices shown as text-box grids.
 * The constructor copies the object into the controls, then sets initfinished so that later text
 * edits are reported through Changed(). The buttons invert a set's A matrix into its B matrix,
 * copy one set over the other, and add or remove reference rows. Nothing is written back to the
 * object until cmdApply_Click. That method parses every box, copies set 1 into set 2 where a
 * "same" box is checked, rebuilds the reference list from the panel, and then calls the base
 * apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Property editor for a coordinate interface.
	/// </summary>
	public class CoordinateInterfaceProp : UruSynchedObjProp
	{
		/// <summary>
		/// When checked, apply copies set 1's A matrix into set 2's A matrix, and the txtMA2 boxes
		/// are disabled. chkBSame does the same for the B matrices and txtMB2.
		/// </summary>
		private System.Windows.Forms.CheckBox chkASame;
		private System.Windows.Forms.CheckBox chkBSame;
		private System.Windows.Forms.Button cmdCreateInverted1;
		private System.Windows.Forms.Button cmdCreateInverted2;
		private System.Windows.Forms.Label lblSO;
		private System.Windows.Forms.Label lblUnkn;
		private System.Windows.Forms.Panel pnlUnkn;
		/// <summary>
		/// Grids indexed [i, j], matching Matrices[set, matrix, i, j]. InitializeComponent places i
		/// along x (8 + i*100) and j along y, so on screen the first index runs across the grid.
		/// </summary>
		private System.Windows.Forms.TextBox[,] txtMA = new System.Windows.Forms.TextBox[4, 4];
		private System.Windows.Forms.TextBox[,] txtMB = new System.Windows.Forms.TextBox[4, 4];
        private System.Windows.Forms.TextBox[,] txtMA2 = new System.Windows.Forms.TextBox[4, 4];
        private System.Windows.Forms.TextBox[,] txtMB2 = new System.Windows.Forms.TextBox[4, 4];
        private System.Windows.Forms.Button cmdAddUnkn;
        private System.Windows.Forms.Button cmdRemoveUnkn;
        private System.Windows.Forms.Button cmdCopySet1to2;
        private System.Windows.Forms.Button cmdCopySet2to1;
		private UruRef refSO;
        /// <summary>
        /// Stays false until the constructor has filled every box, so the TextChanged events raised
        /// by that filling don't call Changed().
        /// </summary>
        private bool initfinished = false;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Form mForm;
		/// <summary>
		/// The object being edited. The constructor reads it and cmdApply_Click writes back into
		/// it.
		/// </summary>
		Solririo.PRPExplorer.PRPClasses.plCoordinateInterface myCoordInterface;
        /// <summary>
        /// Filled only by the constructor. Rows added later exist only in pnlUnkn, and apply reads
        /// the panel rather than this array.
        /// </summary>
        UruRef[] UnknownRefs;

		/// <summary>
		/// Builds the controls without binding an object, so no fields are filled and no references
		/// are set up.
		/// </summary>
		public CoordinateInterfaceProp()
		{
            InitializeComponent();
		}
        /// <summary>
        /// Binds the editor to coordinateinterface. InitializeComponent must run first because
        /// every text box, checkbox and reference control used below is created there.
        /// </summary>
        public CoordinateInterfaceProp(Solririo.PRPExplorer.PRPClasses.plCoordinateInterface coordinateinterface, Form parent)
            : base(coordinateinterface, parent)
        {
            mForm = parent;
            myCoordInterface = coordinateinterface;
            // 
            // Commonly required designer forms
            // 
            this.InitializeComponent();
			// Resizes the form after InitializeComponent has set ClientSize.
			Size = new Size(530,544);
            refSO.ParentObject = coordinateinterface.ObjectDesc;
			refSO.AllowedTypes = new short[] {(short)UruPrpUtils.ObjectType.SceneObject};
			refSO.SelectedObject = coordinateinterface.SceneObject.ObjectDesc;
   			// Subscribed after SelectedObject is assigned, so the initial selection cannot reach
   			// ref_ObjectChanged through this handler.
   			refSO.ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);

			// Each flag becomes true once any element of set 2 differs from set 1. For example, if
			// only Matrices[1,0,3,2] differs from Matrices[0,0,3,2], MAisMirrored is true and
			// chkASame starts unchecked.
			bool MAisMirrored = false;
			bool MBisMirrored = false;
			int i, j;
			//fill textboxes
			for (i = 0; i < 4; i++)
			{
				for (j = 0; j < 4; j++)
				{
                    // The second index selects the matrix (0 for A, 1 for B) and the first selects
                    // the set. The values are formatted with the current culture, which is the
                    // same culture that Convert.ToSingle parses with later.
                    txtMA[i, j].Text = Convert.ToString(coordinateinterface.Matrices[0,0, i, j]);
                    txtMB[i, j].Text = Convert.ToString(coordinateinterface.Matrices[0,1, i, j]);
                    txtMA2[i, j].Text = Convert.ToString(coordinateinterface.Matrices[1,0, i, j]);
                    txtMB2[i, j].Text = Convert.ToString(coordinateinterface.Matrices[1,1, i, j]);
                    //check if there are differences
                    if (coordinateinterface.Matrices[0,0, i, j] != coordinateinterface.Matrices[1,0, i, j] && !MAisMirrored)
                    {
                        MAisMirrored = true;
                    }

                    if (coordinateinterface.Matrices[0,1, i, j] != coordinateinterface.Matrices[1,1, i, j] && !MBisMirrored)
                    {
                        MBisMirrored = true;
                    }
                }
			}
		
			// A box starts checked only when the two sets held identical values for that matrix.
			chkASame.Checked = !MAisMirrored;
			chkBSame.Checked = !MBisMirrored;
			
			//disable second set of textboxes
			for (i = 0; i < 4; i++)
			{
				for (j = 0; j < 4; j++)
				{
					((TextBox)txtMA2[i, j]).Enabled = !chkASame.Checked;
					((TextBox)txtMB2[i, j]).Enabled = !chkBSame.Checked;
				}
			}
			// The second invert button needs both set-2 matrices to be editable, so it is enabled
			// only when neither box is checked. The non-short-circuit | gives the same result as
			// || here.
			if (chkBSame.Checked | chkASame.Checked)
			{
				cmdCreateInverted2.Enabled = false;
			}
			else
			{
				cmdCreateInverted2.Enabled = true;
			}
	
			//////////////////////////////////
			//fill unknown3 box
			if (coordinateinterface.Unknown3 != null)
			{
				// The array is sized to the full reference count, but only existing references get
				// a control, so slots past r stay null.
				UnknownRefs = new UruRef[coordinateinterface.Unknown3.Length];
			}
			int r = 0;

			if (coordinateinterface.Unknown3.Length > 0)
			{
				cmdRemoveUnkn.Enabled = true;
			}

			// r counts only the rows actually placed, so skipped references leave no gap. The
			// third placed row (r = 2) sits at 2 * (Height + 4).
			foreach (UruPrpUtils.UruObjectRef o in coordinateinterface.Unknown3)
			{
				if (o.Exists)
				{
					UnknownRefs[r] = new UruRef();
                    UnknownRefs[r].AllowedTypes = new short[] { (short)UruPrpUtils.ObjectType.SceneObject };
					UnknownRefs[r].ParentObject = coordinateinterface.ObjectDesc;
					pnlUnkn.Controls.Add(UnknownRefs[r]);
					UnknownRefs[r].Left = 0;
					UnknownRefs[r].Top = r * (UnknownRefs[r].Height + 4);
					UnknownRefs[r].Width = pnlUnkn.Width - 21;
					UnknownRefs[r].SelectedObject = o.ObjectDesc;
					UnknownRefs[r].ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);
					r++;
				}
			}
            // Set last, so that from here on any text edit marks the editor as changed.
            initfinished = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed here, and only when disposing is true. The base
			// class then runs its own cleanup.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoordinateInterfaceProp));
            this.lblSO = new System.Windows.Forms.Label();
            this.chkASame = new System.Windows.Forms.CheckBox();
            this.chkBSame = new System.Windows.Forms.CheckBox();
            this.cmdCreateInverted1 = new System.Windows.Forms.Button();
            this.cmdCreateInverted2 = new System.Windows.Forms.Button();
            this.cmdCopySet1to2 = new System.Windows.Forms.Button();
            this.cmdCopySet2to1 = new System.Windows.Forms.Button();
            this.lblUnkn = new System.Windows.Forms.Label();
            this.pnlUnkn = new System.Windows.Forms.Panel();
            this.refSO = new Solririo.PRPExplorer.UruRef();
            this.cmdAddUnkn = new System.Windows.Forms.Button();
            this.cmdRemoveUnkn = new System.Windows.Forms.Button();
            this.pnlProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProperties
            // 
            this.pnlProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProperties.Controls.Add(this.lblSO);
            this.pnlProperties.Controls.Add(this.refSO);
            this.pnlProperties.Controls.Add(this.lblUnkn);
            this.pnlProperties.Controls.Add(this.pnlUnkn);
            this.pnlProperties.Controls.Add(this.cmdRemoveUnkn);
            this.pnlProperties.Controls.Add(this.cmdAddUnkn);
            this.pnlProperties.Controls.Add(this.chkASame);
            this.pnlProperties.Controls.Add(this.chkBSame);
            this.pnlProperties.Controls.Add(this.cmdCreateInverted1);
            this.pnlProperties.Controls.Add(this.cmdCreateInverted2);
            this.pnlProperties.Controls.Add(this.cmdCopySet1to2);
            this.pnlProperties.Controls.Add(this.cmdCopySet2to1);
            this.pnlProperties.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlProperties.Size = new System.Drawing.Size(534, 536);
            this.pnlProperties.Controls.SetChildIndex(this.cmdCopySet2to1, 0);
            this.pnlProperties.Controls.SetChildIndex(this.cmdCopySet1to2, 0);
            this.pnlProperties.Controls.SetChildIndex(this.cmdCreateInverted2, 0);
            this.pnlProperties.Controls.SetChildIndex(this.cmdCreateInverted1, 0);
            this.pnlProperties.Controls.SetChildIndex(this.chkBSame, 0);
            this.pnlProperties.Controls.SetChildIndex(this.chkASame, 0);
            this.pnlProperties.Controls.SetChildIndex(this.cmdAddUnkn, 0);
            this.pnlProperties.Controls.SetChildIndex(this.cmdRemoveUnkn, 0);
            this.pnlProperties.Controls.SetChildIndex(this.pnlUnkn, 0);
            this.pnlProperties.Controls.SetChildIndex(this.lblUnkn, 0);
            this.pnlProperties.Controls.SetChildIndex(this.refSO, 0);
            this.pnlProperties.Controls.SetChildIndex(this.lblSO, 0);
			//
			//textboxes
			for(int i = 0; i< 4; i++)
			{
				for(int j = 0; j< 4; j++)
				{				
					// 
					// txtMA
					// 
					this.txtMA[i, j] = new System.Windows.Forms.TextBox();
					pnlProperties.Controls.Add(this.txtMA[i, j]);
					// 
					// txtMB
					// 
					this.txtMB[i, j] = new System.Windows.Forms.TextBox();
					pnlProperties.Controls.Add(this.txtMB[i, j]);
					// 
					// txtMA2
					// 
					this.txtMA2[i, j] = new System.Windows.Forms.TextBox();
					pnlProperties.Controls.Add(this.txtMA2[i, j]);
					// 
					// txtMB2
					// 
					this.txtMB2[i, j] = new System.Windows.Forms.TextBox();
					pnlProperties.Controls.Add(this.txtMB2[i, j]);
				}
			}
            // 
            // lblSO
            // 
            this.lblSO.Location = new System.Drawing.Point(8, 128);
            this.lblSO.Name = "lblSO";
            this.lblSO.TabIndex = 8;
            this.lblSO.Text = "ParentObject";
            this.lblSO.Size = new System.Drawing.Size(100, 16);
            // 
            // chkASame
            // 
            this.chkASame.Location = new System.Drawing.Point(8, 509);
            this.chkASame.Name = "chkASame";
            this.chkASame.TabIndex = 98;
            this.chkASame.Text = "make A-matrices equal when saving";
            this.chkASame.Size = new System.Drawing.Size(125, 34);
            this.chkASame.Click += new System.EventHandler(this.MAandInverseAresame_Click);
            // 
            // chkBSame
            // 
            this.chkBSame.Location = new System.Drawing.Point(150, 509);
            this.chkBSame.Name = "chkBSame";
            this.chkBSame.TabIndex = 99;
            this.chkBSame.Text = "make B-matrices equal when saving";
            this.chkBSame.Size = new System.Drawing.Size(125, 34);
            this.chkBSame.Click += new System.EventHandler(this.MBandInverseAresame_Click);
            // 
            // cmdCreateInverted1
            // 
            this.cmdCreateInverted1.Location = new System.Drawing.Point(300, 514);
            this.cmdCreateInverted1.Name = "cmdCreateInverted1";
            this.cmdCreateInverted1.TabIndex = 15;
            this.cmdCreateInverted1.Text = "Invert matrix from 1A into 1B";
            this.cmdCreateInverted1.Size = new System.Drawing.Size(200, 24);
            this.cmdCreateInverted1.Click += WithNumberCheck(this.cmdCreateInverted1_Click);
            // 
            // cmdCreateInverted2
            // 
            this.cmdCreateInverted2.Location = new System.Drawing.Point(300, 744);
            this.cmdCreateInverted2.Name = "cmdCreateInverted2";
            this.cmdCreateInverted2.TabIndex = 15;
            this.cmdCreateInverted2.Text = "Invert matrix from 2A into 2B";
            this.cmdCreateInverted2.Size = new System.Drawing.Size(200, 24);
            this.cmdCreateInverted2.Click += WithNumberCheck(this.cmdCreateInverted2_Click);
            // 
            // cmdCopySet1to2
            // 
            this.cmdCopySet1to2.Location = new System.Drawing.Point(410, 320);
            this.cmdCopySet1to2.Name = "cmdCopySet1to2";
            this.cmdCopySet1to2.TabIndex = 15;
            this.cmdCopySet1to2.Text = "Copy set 1 to 2";
            this.cmdCopySet1to2.Size = new System.Drawing.Size(64, 84);
            this.cmdCopySet1to2.Click += new System.EventHandler(this.cmdCopySet1to2_Click);
            // 
            // cmdCopySet2to1
            // 
            this.cmdCopySet2to1.Location = new System.Drawing.Point(410, 550);
            this.cmdCopySet2to1.Name = "cmdCopySet2to1";
            this.cmdCopySet2to1.TabIndex = 15;
            this.cmdCopySet2to1.Text = "Copy set 2 to 1";
            this.cmdCopySet2to1.Size = new System.Drawing.Size(64, 84);
            this.cmdCopySet2to1.Click += new System.EventHandler(this.cmdCopySet2to1_Click);
			// 
			// lblUnkn
			// 
			this.lblUnkn.Location = new System.Drawing.Point(8, 192);
			this.lblUnkn.Name = "lblUnkn";
			this.lblUnkn.TabIndex = 13;
			this.lblUnkn.Text = "Unknown3";
			this.lblUnkn.Size = new System.Drawing.Size(100, 16);
			for(int i = 0; i< 4; i++)
			{
				for(int j = 0; j< 4; j++)
				{
					txtMA[i, j].Location = new System.Drawing.Point(8 + (i*100), 320 + (j*21));
					txtMA[i, j].Name = "txtMA"+i+j;
					txtMA[i, j].Size = new System.Drawing.Size(97, 19);
					txtMA[i, j].TabIndex = 20 + i * 10 + j;
					txtMA[i, j].TextChanged += new System.EventHandler(this.txtChange);

					txtMB[i, j].Location = new System.Drawing.Point(8 + (i*100), 420 + (j*21));
					txtMB[i, j].Name = "txtMB"+i+j;
					txtMB[i, j].Size = new System.Drawing.Size(97, 19);
					txtMB[i, j].TabIndex = 60 + i * 10 + j;
					txtMB[i, j].TextChanged += new System.EventHandler(this.txtChange);

					txtMA2[i, j].Location = new System.Drawing.Point(8 + (i*100), 550 + (j*21));
					txtMA2[i, j].Name = "txtMA"+i+j;
					txtMA2[i, j].Size = new System.Drawing.Size(97, 19);
					txtMA2[i, j].TabIndex = 100 + i * 10 + j;
					txtMA2[i, j].TextChanged += new System.EventHandler(this.txtChange);

					txtMB2[i, j].Location = new System.Drawing.Point(8 + (i*100), 650 + (j*21));
					txtMB2[i, j].Name = "txtMB"+i+j;
					txtMB2[i, j].Size = new System.Drawing.Size(97, 19);
					txtMB2[i, j].TabIndex = 140 + i * 10 + j;
					txtMB2[i, j].TextChanged += new System.EventHandler(this.txtChange);
				}
			}

			// 
			// pnlUnkn
			// 
			this.pnlUnkn.AutoScroll = true;
			this.pnlUnkn.BackColor = System.Drawing.SystemColors.Window;
			this.pnlUnkn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlUnkn.Location = new System.Drawing.Point(8, 208);
			this.pnlUnkn.Name = "pnlUnkn";
			this.pnlUnkn.TabIndex = 14;
			this.pnlUnkn.Size = new System.Drawing.Size(392, 96);
			// 
			// refSO
			// 
			this.refSO.AllowedTypes = null;
			this.refSO.Location = new System.Drawing.Point(8, 144);
			this.refSO.Name = "refSO";
			this.refSO.TabIndex = 9;
			this.refSO.Size = new System.Drawing.Size(480, 16);
			// 
			// cmdAddUnkn
			// 
			this.cmdAddUnkn.Location = new System.Drawing.Point(408, 216);
			this.cmdAddUnkn.Name = "cmdAddUnkn";
			this.cmdAddUnkn.TabIndex = 15;
			this.cmdAddUnkn.Text = "Add Unkn";
			this.cmdAddUnkn.Size = new System.Drawing.Size(80, 24);
			this.cmdAddUnkn.Click += new System.EventHandler(this.cmdAddUnkn_Click);
			// 
			// cmdRemoveUnkn
			// 
			this.cmdRemoveUnkn.Enabled = false;
			this.cmdRemoveUnkn.Location = new System.Drawing.Point(408, 256);
			this.cmdRemoveUnkn.Name = "cmdRemoveUnkn";
			this.cmdRemoveUnkn.TabIndex = 16;
			this.cmdRemoveUnkn.Text = "Remove Last";
			this.cmdRemoveUnkn.Size = new System.Drawing.Size(80, 24);
			this.cmdRemoveUnkn.Click += new System.EventHandler(this.cmdRemoveUnkn_Click);
			// 
			// CoordinateInterfaceProp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(534, 536);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CoordinateInterfaceProp";
			this.pnlProperties.ResumeLayout(false);
            this.pnlProperties.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Shared TextChanged handler for all 64 matrix boxes.
		/// </summary>
		private void txtChange(object sender, System.EventArgs e)
		{
            if (initfinished)
                Changed();
		}

		/// <summary>
		/// Parses txtMA into m1 and inverts a copy of it in place by Gauss-Jordan elimination with
		/// full pivoting. The result goes into txtMB. Text that fails Convert.ToSingle throws
		/// before anything is changed. A singular matrix takes one of the early returns, which
		/// leaves txtMB untouched and skips Changed().
		/// </summary>
		private void cmdCreateInverted1_Click(object sender, System.EventArgs e)
		{
			float[,] m1 = new float[4, 4];
			float[,] m2 = new float[4, 4];
			int i;
			int j;
			for(i = 0; i< 4; i++)
			{
				for(j = 0; j< 4; j++)
				{
					m1[i, j] =  Convert.ToSingle(txtMA[i, j].Text);
				}
			}
			
			// indxr and indxc record, for each elimination step, the row the pivot was found in
			// and the column it was assigned to. The final column swaps use them.
			long[] indxc = new long[4];
			long[] indxr = new long[4];
			long[] ipiv = new long[4];
	
			/* The integer arrays ipiv, indxr, and indxc are used for bookkeeping
			on the pivoting. */
			long i1 = 0; 
			long k = 0; 
			long l = 0; 
			long irow = 0; 
			long icol = 0; 
			float dum;
			
			// A column's ipiv entry is -1 until it is used as a pivot column, then 0. A value
			// above 0 would mean a column was chosen twice, and the search treats that as
			// singular.
			ipiv[0] = -1; //C# defaults ints to 0, and we need it to 
			ipiv[1] = -1; //be other stuff. Use these if statements
			ipiv[2] = -1; //to set the correct init values (and to check if that was right to begin with)
			ipiv[3] = -1;

			// Copies element by element so that m1 keeps the parsed input while m2 is overwritten
			// with the inverse.
			m2[0,0] = m1[0,0];
			m2[1,0] = m1[1,0];
			m2[2,0] = m1[2,0];
			m2[3,0] = m1[3,0];
			m2[0,1] = m1[0,1];
			m2[1,1] = m1[1,1];
			m2[2,1] = m1[2,1];
			m2[3,1] = m1[3,1];
			m2[0,2] = m1[0,2];
			m2[1,2] = m1[1,2];
			m2[2,2] = m1[2,2];
			m2[3,2] = m1[3,2];
			m2[0,3] = m1[0,3];
			m2[1,3] = m1[1,3];
			m2[2,3] = m1[2,3];
			m2[3,3] = m1[3,3];
			/* This is the main loop over the columns to be reduced. */
			for(i1 = 0; i1 < 4; i1++) 
			{ 
				/* This is the outer loop of the search for a pivot element. */
				float big = 0.0f; 

				// Searches only rows whose column has not yet pivoted (ipiv != 0), and within them
				// only unused columns. It keeps the largest absolute value in big, irow and icol.
				for(j = 0; j < 4; j++)
				{
					if(ipiv[j] != 0) 
					{
						if(ipiv[0] == -1)
						{
							if((dum = (float)Math.Abs(m2[j, 0])) > big) 
							{ 
								big = dum; 
								irow = j; //set row to j for this element
								icol = 0; //set col to 0 for this element (these variables are used later to perform a pivot)
							} 
						}
						else if(ipiv[0] > 0)
						{
							return;  //if one of the rows had been fixed before, we have singularity
						}

						if(ipiv[1] == -1)
						{
							if((dum = (float)Math.Abs((float)m2[j, 1])) > big) 
							{ 
								big = dum; 
								irow = j; 
								icol = 1; 
							} 
						}
						else if(ipiv[1] > 0)
						{
							return;  //if one of the rows had been fixed before, we have singularity
						}

						if(ipiv[2] == -1)
						{
							if((dum = (float)Math.Abs((float)m2[j, 2])) > big) 
							{ 
								big = dum; 
								irow = j; 
								icol = 2; 
							} 
						}
						else if(ipiv[2] > 0)
						{
							return;  //if one of the rows had been fixed before, we have singularity
						}

						if(ipiv[3] == -1)
						{
							if((dum = (float)Math.Abs((float)m2[j, 3])) > big) 
							{ 
								big = dum; 
								irow = j; 
								icol = 3; 
							}
						}
						else if(ipiv[3] > 0)
						{
							return;  //if one of the rows had been fixed before, we have singularity
						}
					}
				} 
				// Marks the pivot column as used, moving it from -1 to 0.
				ipiv[icol] = ipiv[icol] + 1; 
		
				/* We now have the pivot element, so we interchange rows, if needed, to put the pivot
				element on the diagonal. The columns are not physically interchanged, only relabeled: */

				if(irow != icol) 
				{ 
					// Swaps rows irow and icol so the pivot lands on the diagonal at (icol, icol).
					// The column permutation this implies is undone at the end.
					dum = m2[irow, 0]; 
					m2[irow, 0] = m2[icol, 0]; 
					m2[icol, 0] = dum; 

					dum = m2[irow, 1]; 
					m2[irow, 1] = m2[icol, 1]; 
					m2[icol, 1] = dum; 
									
					dum = m2[irow, 2]; 
					m2[irow, 2] = m2[icol, 2]; 
					m2[icol, 2] = dum; 
									
					dum = m2[irow, 3]; 
					m2[irow, 3] = m2[icol, 3]; 
					m2[icol, 3] = dum; 
				}

				// Stores this step's swap so the matching column swap can be replayed in reverse
				// after the loop.
				indxr[i1] = irow; //for consistency, in keeping with the rest of the numerical recipies
				indxc[i1] = icol;
				// A zero pivot means no nonzero element was left to choose, so the matrix is
				// singular.
				if(m2[icol, icol] == 0.0)
				{
					return;  /* Singular. */
				}	
				// The diagonal is set to 1 before scaling, so after the row is multiplied by
				// pivinv that slot holds 1/pivot. That is how the inverse is built in place. A
				// pivot of 2 leaves 0.5 there and halves the rest of the row.
				float pivinv = 1.0f / m2[icol, icol]; 
				m2[icol, icol] = 1; 
				m2[icol, 0] *= pivinv; 
				m2[icol, 1] *= pivinv;
				m2[icol, 2] *= pivinv;
				m2[icol, 3] *= pivinv;
				
				// Clears column icol from every other row. Zeroing m2[l, icol] first leaves
				// -dumstator*pivinv there after the subtraction, which is again the inverse's
				// entry stored in place.
				for(l = 0; l < 4; l++)
				{	
					if(l != icol)
					{ 
						float dumstator = m2[l, icol];
						m2[l, icol] = 0;
						m2[l, 0] -= m2[icol, 0] * dumstator;
						m2[l, 1] -= m2[icol, 1] * dumstator;
						m2[l, 2] -= m2[icol, 2] * dumstator;
						m2[l, 3] -= m2[icol, 3] * dumstator;		
					}		
				}
			} /* End of main loop over columns of reduction. */
		
			/*	It only remains to unscramble the solution in view of the column
				interchanges. We do this by interchanging pairs of columns in the
				reverse order that the permutation was built up. */

			if(indxr[3] != indxc[3])
			{ 
				// Undoes the row swaps as column swaps, from the last step back to the first. If
				// step 0 took its pivot from row 2 into column 0, columns 2 and 0 are exchanged
				// last.
				l = indxr[3]; 
				k = indxc[3]; 
				dum = m2[0, l]; 
				m2[0, l] = m2[0, k]; 
				m2[0, k] = dum;  
				dum = m2[1, l]; 
				m2[1, l] = m2[1, k]; 
				m2[1, k] = dum;  
				dum = m2[2, l]; 
				m2[2, l] = m2[2, k]; 
				m2[2, k] = dum;  
				dum = m2[3, l]; 
				m2[3, l] = m2[3, k]; 
				m2[3, k] = dum;  
			}
			if(indxr[2] != indxc[2])
			{ 
				l = indxr[2]; 
				k = indxc[2]; 
				dum = m2[0, l]; 
				m2[0, l] = m2[0, k]; 
				m2[0, k] = dum;  
				dum = m2[1, l]; 
				m2[1, l] = m2[1, k]; 
				m2[1, k] = dum;  
				dum = m2[2, l]; 
				m2[2, l] = m2[2, k]; 
				m2[2, k] = dum;  
				dum = m2[3, l]; 
				m2[3, l] = m2[3, k]; 
				m2[3, k] = dum;  
			}

			if(indxr[1] != indxc[1])
			{ 
				l = indxr[1]; 
				k = indxc[1]; 
				dum = m2[0, l]; 
				m2[0, l] = m2[0, k]; 
				m2[0, k] = dum;  
				dum = m2[1, l]; 
				m2[1, l] = m2[1, k]; 
				m2[1, k] = dum;  
				dum = m2[2, l]; 
				m2[2, l] = m2[2, k]; 
				m2[2, k] = dum;  
				dum = m2[3, l]; 
				m2[3, l] = m2[3, k]; 
				m2[3, k] = dum;  
			}

			if(indxr[0] != indxc[0])
			{ 
				l = indxr[0]; 
				k = indxc[0];
				dum = m2[0, l]; 
				m2[0, l] = m2[0, k]; 
				m2[0, k] = dum;  
				dum = m2[1, l]; 
				m2[1, l] = m2[1, k]; 
				m2[1, k] = dum;  
				dum = m2[2, l]; 
				m2[2, l] = m2[2, k]; 
				m2[2, k] = dum;  
				dum = m2[3, l]; 
				m2[3, l] = m2[3, k]; 
				m2[3, k] = dum;  
			}

			// The inverse's [i2, j2] goes into txtMB[i2, j2], the same layout it was read from.
			// Each assignment raises TextChanged.
			for(int i2 = 0; i2 < 4; i2++)
			{
				for(int j2 = 0; j2 < 4; j2++)
				{
					txtMB[i2, j2].Text = m2[i2, j2].ToString();
				}
			 }
			Changed();
		}

        /// <summary>
        /// Same in-place Gauss-Jordan inversion as cmdCreateInverted1_Click, but it reads txtMA2
        /// and writes txtMB2. Its button is enabled only while both "same" boxes are unchecked.
        /// </summary>
        private void cmdCreateInverted2_Click(object sender, System.EventArgs e)
        {
            float[,] m1 = new float[4, 4];
            float[,] m2 = new float[4, 4];
            int ii;
            int jj;
            for (ii = 0; ii < 4; ii++)
            {
                for (jj = 0; jj < 4; jj++)
                {
                    m1[ii, jj] = Convert.ToSingle(txtMA2[ii, jj].Text);
                }
            }

            long[] indxc = new long[4];
            long[] indxr = new long[4];
            long[] ipiv = new long[4];

            /* The integer arrays ipiv, indxr, and indxc are used for bookkeeping
			on the pivoting. */
            long i1 = 0;
            long k = 0;
            long l = 0;
            long irow = 0;
            long icol = 0;
            float dum;

            ipiv[0] = -1; //C# defaults ints to 0, and we need it to 
            ipiv[1] = -1; //be other stuff. Use these if statements
            ipiv[2] = -1; //to set the correct init values (and to check if that was right to begin with)
            ipiv[3] = -1;

            m2[0, 0] = m1[0, 0];
            m2[1, 0] = m1[1, 0];
            m2[2, 0] = m1[2, 0];
            m2[3, 0] = m1[3, 0];
            m2[0, 1] = m1[0, 1];
            m2[1, 1] = m1[1, 1];
            m2[2, 1] = m1[2, 1];
            m2[3, 1] = m1[3, 1];
            m2[0, 2] = m1[0, 2];
            m2[1, 2] = m1[1, 2];
            m2[2, 2] = m1[2, 2];
            m2[3, 2] = m1[3, 2];
            m2[0, 3] = m1[0, 3];
            m2[1, 3] = m1[1, 3];
            m2[2, 3] = m1[2, 3];
            m2[3, 3] = m1[3, 3];
            /* This is the main loop over the columns to be reduced. */
            for (i1 = 0; i1 < 4; i1++)
            {
                /* This is the outer loop of the search for a pivot element. */
                float big = 0.0f;

                for (jj = 0; jj < 4; jj++)
                {
                    if (ipiv[jj] != 0)
                    {
                        if (ipiv[0] == -1)
                        {
                            if ((dum = (float)Math.Abs(m2[jj, 0])) > big)
                            {
                                big = dum;
                                irow = jj; //set row to jj for this element
                                icol = 0; //set col to 0 for this element (these variables are used later to perform a pivot)
                            }
                        }
                        else if (ipiv[0] > 0)
                        {
                            return;  //if one of the rows had been fixed before, we have singularity
                        }

                        if (ipiv[1] == -1)
                        {
                            if ((dum = (float)Math.Abs((float)m2[jj, 1])) > big)
                            {
                                big = dum;
                                irow = jj;
                                icol = 1;
                            }
                        }
                        else if (ipiv[1] > 0)
                        {
                            return;  //if one of the rows had been fixed before, we have singularity
                        }

                        if (ipiv[2] == -1)
                        {
                            if ((dum = (float)Math.Abs((float)m2[jj, 2])) > big)
                            {
                                big = dum;
                                irow = jj;
                                icol = 2;
                            }
                        }
                        else if (ipiv[2] > 0)
                        {
                            return;  //if one of the rows had been fixed before, we have singularity
                        }

                        if (ipiv[3] == -1)
                        {
                            if ((dum = (float)Math.Abs((float)m2[jj, 3])) > big)
                            {
                                big = dum;
                                irow = jj;
                                icol = 3;
                            }
                        }
                        else if (ipiv[3] > 0)
                        {
                            return;  //if one of the rows had been fixed before, we have singularity
                        }
                    }
                }
                // Marks the pivot column as used (-1 to 0), the same step as in the set-1
                // inversion.
                ipiv[icol]++;

                /* We now have the pivot element, so we interchange rows, if needed, to put the pivot
				element on the diagonal. The columns are not physically interchanged, only relabeled: */

                if (irow != icol)
                {
                    dum = m2[irow, 0];
                    m2[irow, 0] = m2[icol, 0];
                    m2[icol, 0] = dum;

                    dum = m2[irow, 1];
                    m2[irow, 1] = m2[icol, 1];
                    m2[icol, 1] = dum;

                    dum = m2[irow, 2];
                    m2[irow, 2] = m2[icol, 2];
                    m2[icol, 2] = dum;

                    dum = m2[irow, 3];
                    m2[irow, 3] = m2[icol, 3];
                    m2[icol, 3] = dum;
                }

                indxr[i1] = irow; //for consistency, in keeping with the rest of the numerical recipies
                indxc[i1] = icol;
                if (m2[icol, icol] == 0.0)
                {
                    return;  /* Singular. */
                }
                float pivinv = 1.0f / m2[icol, icol];
                m2[icol, icol] = 1;
                m2[icol, 0] *= pivinv;
                m2[icol, 1] *= pivinv;
                m2[icol, 2] *= pivinv;
                m2[icol, 3] *= pivinv;

                for (l = 0; l < 4; l++)
                {
                    if (l != icol)
                    {
                        float dumstator = m2[l, icol];
                        m2[l, icol] = 0;
                        m2[l, 0] -= m2[icol, 0] * dumstator;
                        m2[l, 1] -= m2[icol, 1] * dumstator;
                        m2[l, 2] -= m2[icol, 2] * dumstator;
                        m2[l, 3] -= m2[icol, 3] * dumstator;
                    }
                }
            } /* End of main loop over columns of reduction. */

            /*	It only remains to unscramble the solution in view of the column
				interchanges. We do this by interchanging pairs of columns in the
				reverse order that the permutation was built up. */

            if (indxr[3] != indxc[3])
            {
                l = indxr[3];
                k = indxc[3];
                dum = m2[0, l];
                m2[0, l] = m2[0, k];
                m2[0, k] = dum;

                dum = m2[1, l];
                m2[1, l] = m2[1, k];
                m2[1, k] = dum;

                dum = m2[2, l];
                m2[2, l] = m2[2, k];
                m2[2, k] = dum;

                dum = m2[3, l];
                m2[3, l] = m2[3, k];
                m2[3, k] = dum;
            }
            if (indxr[2] != indxc[2])
            {
                l = indxr[2];
                k = indxc[2];
                dum = m2[0, l];
                m2[0, l] = m2[0, k];
                m2[0, k] = dum;

                dum = m2[1, l];
                m2[1, l] = m2[1, k];
                m2[1, k] = dum;

                dum = m2[2, l];
                m2[2, l] = m2[2, k];
                m2[2, k] = dum;

                dum = m2[3, l];
                m2[3, l] = m2[3, k];
                m2[3, k] = dum;
            }

            if (indxr[1] != indxc[1])
            {
                l = indxr[1];
                k = indxc[1];
                dum = m2[0, l];
                m2[0, l] = m2[0, k];
                m2[0, k] = dum;

                dum = m2[1, l];
                m2[1, l] = m2[1, k];
                m2[1, k] = dum;

                dum = m2[2, l];
                m2[2, l] = m2[2, k];
                m2[2, k] = dum;

                dum = m2[3, l];
                m2[3, l] = m2[3, k];
                m2[3, k] = dum;
            }

            if (indxr[0] != indxc[0])
            {
                l = indxr[0];
                k = indxc[0];
                dum = m2[0, l];
                m2[0, l] = m2[0, k];
                m2[0, k] = dum;

                dum = m2[1, l];
                m2[1, l] = m2[1, k];
                m2[1, k] = dum;

                dum = m2[2, l];
                m2[2, l] = m2[2, k];
                m2[2, k] = dum;

                dum = m2[3, l];
                m2[3, l] = m2[3, k];
                m2[3, k] = dum;
            }

            for (int i2 = 0; i2 < 4; i2++)
            {
                for (int j2 = 0; j2 < 4; j2++)
                {
                    // A singular input returns before this point, so txtMB2 and the changed flag
                    // are left as they were.
                    txtMB2[i2, j2].Text = m2[i2, j2].ToString();
                }
            }
            Changed();
        }

		/// <summary>
		/// A CheckBox with AutoCheck toggles Checked before raising Click, so this handler sees the
		/// new state. Only the txtMA2 boxes are toggled here.
		/// </summary>
		private void MAandInverseAresame_Click(object sender, System.EventArgs e)
		{
			Changed();
			//set enabled state of textboxes
			for (int i = 0; i< 4; i++)
			{
				for (int j = 0; j< 4; j++)
				{		
					((TextBox)txtMA2[i, j]).Enabled = !chkASame.Checked;

				}
			}
			// Re-applies the constructor's rule: the set-2 invert button is enabled only while
			// neither box is checked.
			if (chkBSame.Checked | chkASame.Checked)
			{
				cmdCreateInverted2.Enabled = false;
			}
			else
			{
				cmdCreateInverted2.Enabled = true;
			}
		}

		/// <summary>
		/// Mirror of MAandInverseAresame_Click for the B matrices and the txtMB2 boxes.
		/// </summary>
		private void MBandInverseAresame_Click(object sender, System.EventArgs e)
		{
			Changed();
			//set enabled state of textboxes
			for (int i = 0; i< 4; i++)
			{
				for (int j = 0; j< 4; j++)
				{		
					((TextBox)txtMB2[i, j]).Enabled = !chkBSame.Checked;
				}
			}
			if (chkBSame.Checked | chkASame.Checked)
			{
				cmdCreateInverted2.Enabled = false;
			}
			else
			{
				cmdCreateInverted2.Enabled = true;
			}
		}

		/// <summary>
		/// Copies text as it stands, without parsing. Each assignment also raises TextChanged,
		/// which calls Changed() again once initialisation has finished.
		/// </summary>
		private void cmdCopySet1to2_Click(object sender, System.EventArgs e)
		{
			Changed();
			for(int i = 0; i< 4; i++)
			{
				for(int j = 0; j< 4; j++)
				{
					txtMA2[i, j].Text = txtMA[i, j].Text;
					txtMB2[i, j].Text = txtMB[i, j].Text;
				}
			}
		}

		/// <summary>
		/// Overwrites both set-1 grids with set 2's text, including boxes that are disabled while a
		/// "same" box is checked.
		/// </summary>
		private void cmdCopySet2to1_Click(object sender, System.EventArgs e)
		{
			Changed();
			for(int i = 0; i< 4; i++)
			{
				for(int j = 0; j< 4; j++)
				{
					txtMA[i, j].Text = txtMA2[i, j].Text;		
					txtMB[i, j].Text = txtMB2[i, j].Text;		
				}
			}
		}

		/// <summary>
		/// Removes only the last row in the panel. When the panel ends up empty, the button is
		/// disabled so a click cannot try to remove from an empty list.
		/// </summary>
		private void cmdRemoveUnkn_Click(object sender, System.EventArgs e)
		{
			if (pnlUnkn.Controls.Count > 0)
			{
				pnlUnkn.Controls.RemoveAt(pnlUnkn.Controls.Count - 1);
				Changed();
			}
			if (pnlUnkn.Controls.Count < 1)
			{
				cmdRemoveUnkn.Enabled = false;
			}
		}

		/// <summary>
		/// Adds an empty scene-object reference row under the last one. It becomes a new Unknown3
		/// entry on apply.
		/// </summary>
		private void cmdAddUnkn_Click(object sender, System.EventArgs e)
		{
            UruRef RefUnkn = new UruRef();
			
            RefUnkn.AllowedTypes = new short[] {(short)UruPrpUtils.ObjectType.SceneObject};
	
			RefUnkn.ParentObject = myCoordInterface.ObjectDesc;
			pnlUnkn.Controls.Add(RefUnkn);
			RefUnkn.Left = 0;
			// Computed after Add, so Count - 1 is the new row's own index. With two rows already
			// present, the new one sits at 2 * (Height + 4).
			RefUnkn.Top = (pnlUnkn.Controls.Count - 1) * (RefUnkn.Height + 4);
			RefUnkn.Width = pnlUnkn.Width - 21;
			RefUnkn.ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);
			cmdRemoveUnkn.Enabled = true;
			Changed();
		}

		/// <summary>
		/// The selected target is ignored. Any reference change just marks the editor as changed.
		/// </summary>
		private void ref_ObjectChanged(UruPrpUtils.UruObjectDesc target)
		{
			Changed();
		}

		/// <summary>
		/// Writes every control back into myCoordInterface and then lets the base apply run. A box
		/// whose text does not parse throws partway through: the scene-object reference and any
		/// matrix elements written before that box keep their new values.
		/// </summary>
		protected override void cmdApply_Click(object sender, System.EventArgs e)
		{
			//save main properties
			int i;
			int j;
			int k;

			UruString soname = refSO.SelectedObject.ObjectName;

			// An empty object name means no selection, so the reference is marked absent and its
			// ObjectDesc is left unchanged.
			if (soname.Text.Length > 0) 
			{
				myCoordInterface.SceneObject.Exists = true;
				myCoordInterface.SceneObject.ObjectDesc = refSO.SelectedObject;
			}									
			else								
			{	
				myCoordInterface.SceneObject.Exists = false;
			}									
			

			for(i = 0; i < 4; i++)
			{
				for (j = 0; j < 4; j++)
				{
					myCoordInterface.Matrices[0,0, i, j] = Convert.ToSingle(txtMA[i, j].Text);
                    myCoordInterface.Matrices[0,1, i, j] = Convert.ToSingle(txtMB[i, j].Text);
                    // With the box checked, set 2 is taken from set 1's text and the disabled
                    // set-2 boxes are ignored. This keeps the two sets equal on save.
                    if (chkASame.Checked)
                    {
                        myCoordInterface.Matrices[1,0, i, j] = Convert.ToSingle(txtMA[i, j].Text);
                    }
                    else
                    {
                        myCoordInterface.Matrices[1,0, i, j] = Convert.ToSingle(txtMA2[i, j].Text);
                    }
                    if (chkBSame.Checked)
                    {
                        myCoordInterface.Matrices[1,1, i, j] = Convert.ToSingle(txtMB[i, j].Text);
                    }
                    else
                    {
                        myCoordInterface.Matrices[1,1, i, j] = Convert.ToSingle(txtMB2[i, j].Text);
                    }
				}
			}

			//save unknown
			myCoordInterface.Count = pnlUnkn.Controls.Count;
			// The array is rebuilt from the panel in display order. Rows with no selection are
			// kept with Exists false, so its length always equals the panel's row count.
			myCoordInterface.Unknown3 = new UruPrpUtils.UruObjectRef[pnlUnkn.Controls.Count];

			for (k = 0; k < pnlUnkn.Controls.Count; k++) 
			{
				myCoordInterface.Unknown3[k] = new UruPrpUtils.UruObjectRef();
				
				// The cast holds because the code here adds only UruRef controls to pnlUnkn.
				UruString soname1 = ((UruRef)pnlUnkn.Controls[k]).SelectedObject.ObjectName;

				if (soname1.Text.Length > 0) 
				{
					myCoordInterface.Unknown3[k].Exists = true;
					myCoordInterface.Unknown3[k].ObjectDesc = ((UruRef)pnlUnkn.Controls[k]).SelectedObject;
				}									
				else								
				{	
					myCoordInterface.Unknown3[k].Exists = false;			
				}
			}
			// Called last, after the object has been fully updated from the controls.
			base.cmdApply_Click(sender, e);
		}


	}
}
