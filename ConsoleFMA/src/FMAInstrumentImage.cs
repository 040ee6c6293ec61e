/*
 * Builds the on-screen picture of one instrument module, a full-size image with two small LED
 * overlays, and hands it to the InstrumentImage base class. The constructor that takes a module
 * name loads a normal and a glowing bitmap from embedded resources. It then points the inherited
 * picture box and LED arrays at the controls built by InitializeComponent, and only after that
 * calls InitializeBase. Any exception is written to the trace log and the object is left as far as
 * setup got.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Samples;

namespace Talrelor.DALLENOR
{
	#pragma warning disable 1591

	[System.Runtime.InteropServices.ComVisible(false)]
	public class FMAInstrumentImage : InstrumentImage
	{

		#region Fields (5) 

		private IContainer components = null;
		private LocalizationFilter localizationFilter1;
		private System.Windows.Forms.PictureBox powerLedPictureBox;
		private System.Windows.Forms.PictureBox runLedPictureBox;
		private System.Windows.Forms.PictureBox fmaPictureBox;

		#endregion Fields 

		#region Constructors (2) 

		public FMAInstrumentImage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Passes the name, a top stack location and 1 to the base before any controls exist; the
		/// parameterless constructor only builds the controls and loads no bitmaps.
		/// </summary>
		public FMAInstrumentImage(string longModuleName) : base(longModuleName, StackLocation.Top, 1)
		{
			try
			{
				InitializeComponent();

				Assembly assembly = this.GetType().Assembly;
				Stream stream = assembly.GetManifestResourceStream("Talrelor.DALLENOR.Images.FMA.gif");
				// GetManifestResourceStream returns null for an unknown name, so a wrong resource
				// name makes this line throw and skips every step below.
				bitmap = new Bitmap(stream);

				stream = assembly.GetManifestResourceStream("Talrelor.DALLENOR.Images.FMAglow.gif");
				bitmapHighLighted = new Bitmap(stream);

				pictureBox = fmaPictureBox;
				pictureBox.Image = bitmap;

				// The two arrays are index-matched, with entry 0 the power LED and entry 1 the run
				// LED; positions are read after InitializeComponent has applied the resource
				// layout.
				ledLocations = new Point[2] { powerLedPictureBox.Location, runLedPictureBox.Location };
				leds = new PictureBox[2] { powerLedPictureBox, runLedPictureBox };

				ToolTipText = Resources.GetString("FractionManagerAnalytical");

				// Runs after the bitmaps, picture box and LED arrays are assigned, and the 2
				// equals the length of both LED arrays.
				InitializeBase(2);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		#endregion Constructors 

		#region Methods (2) 

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMAInstrumentImage));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.powerLedPictureBox = new System.Windows.Forms.PictureBox();
            this.runLedPictureBox = new System.Windows.Forms.PictureBox();
            this.fmaPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.powerLedPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runLedPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fmaPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // powerLedPictureBox
            // 
            this.powerLedPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.powerLedPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("powerLedPictureBox.Image")));
            resources.ApplyResources(this.powerLedPictureBox, "powerLedPictureBox");
            this.powerLedPictureBox.Name = "powerLedPictureBox";
            this.powerLedPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.powerLedPictureBox.TabIndex = 3;
            this.powerLedPictureBox.TabStop = false;
            // 
            // runLedPictureBox
            // 
            this.runLedPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.runLedPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("runLedPictureBox.Image")));
            resources.ApplyResources(this.runLedPictureBox, "runLedPictureBox");
            this.runLedPictureBox.Name = "runLedPictureBox";
            this.runLedPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.runLedPictureBox.TabIndex = 4;
            this.runLedPictureBox.TabStop = false;
            // 
            // fmaPictureBox
            // 
            this.fmaPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.fmaPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fmaPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("fmaPictureBox.Image")));
            resources.ApplyResources(this.fmaPictureBox, "fmaPictureBox");
            this.fmaPictureBox.Name = "fmaPictureBox";
            this.fmaPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.fmaPictureBox.TabIndex = 5;
            this.fmaPictureBox.TabStop = false;
            // 
            // FMAInstrumentImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.runLedPictureBox);
            this.Controls.Add(this.powerLedPictureBox);
            this.Controls.Add(this.fmaPictureBox);
            this.Name = "FMAInstrumentImage";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.powerLedPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runLedPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fmaPictureBox)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		#endregion Methods 
	}
}
