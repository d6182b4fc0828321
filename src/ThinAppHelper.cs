/*
 * Shows a borderless modal status box while a ProjectBuilder runs on a thread-pool thread, and
 * supplies a spoke-style spinner control, zip entry metadata handling, code-page text conversion,
 * a hover-image menu item, password-based Rijndael encryption and two Win32/CLR interop calls.
 * BuildForm.ShowProgress fills in the single shared form and queues RunBuildWorker. It then blocks
 * in ShowDialog until ShowResult, run from a non-UI thread, marshals the outcome onto the form and
 * closes it. The form's ProgressIndicator animates through a WinForms timer that rotates a fading
 * colour trail around precomputed spoke angles. ArchiveEntry stores the zip general-purpose flags,
 * and its UTF-8 bit (2048) is the same bit EncodingHelper tests to choose between UTF-8 and the
 * OEM code page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public sealed partial class BuildForm : Form
{
    // Required designer variable.
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Spinner drawn at the left of the status box; ShowProgress starts it and ShowResult stops it.
    /// </summary>
    private ProgressIndicator spinWaitCtrl1;
    private Label label1;
    private Label label2;
    /// <summary>
    /// Outcome read by ShowProgress after ShowDialog returns; it is set to true only in the success
    /// branch of ShowResult.
    /// </summary>
    private bool succeeded = false;

    public BuildForm()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
    }

    /// <summary>
    /// One form instance is created when the type initializes and reused by every ShowProgress
    /// call, so every visual property that ShowResult changes has to be reset at the start of the
    /// next run.
    /// </summary>
    private static BuildForm instance = new BuildForm();

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        // Only the designer container is disposed here; the child controls are disposed by the
        // base Form through its Controls collection.
        if( disposing && components != null )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
       spinWaitCtrl1 = new ProgressIndicator();
       label1 = new Label();
       label2 = new Label();
       this.SuspendLayout();
       // 
       // spinWaitCtrl1
       // 
       this.spinWaitCtrl1.Spinning = false;
       this.spinWaitCtrl1.SpokeColor = Color.DarkGray;
       this.spinWaitCtrl1.SpokeStartRadius = 8;
       this.spinWaitCtrl1.Location = new System.Drawing.Point(-1, 0);
       this.spinWaitCtrl1.Name = "spinWaitCtrl1";
       this.spinWaitCtrl1.SpokeCount = 24;
       this.spinWaitCtrl1.SpokeEndRadius = 9;
       this.spinWaitCtrl1.AnimationInterval = 100;
       this.spinWaitCtrl1.Size = new System.Drawing.Size(45, 47);
       this.spinWaitCtrl1.SpokeWidth = 4;
       this.spinWaitCtrl1.Style = ProgressIndicator.ProgressStyle.MacOSX_Leopard;
       this.spinWaitCtrl1.TabIndex = 0;
       this.spinWaitCtrl1.Text = "spinWaitCtrl1";
       // 
       // label1
       // 
       this.label1.AutoSize = true;
       this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
       this.label1.ForeColor = Color.White;
       this.label1.Location = new System.Drawing.Point(41, 9);
       this.label1.Name = "label1";
       this.label1.Size = new System.Drawing.Size(113, 13);
       this.label1.TabIndex = 1;
       this.label1.Text = "Capturing Snapshot";
       // 
       // label2
       // 
       this.label2.AutoSize = true;
       this.label2.ForeColor = Color.White;
       this.label2.Location = new System.Drawing.Point(41, 22);
       this.label2.Name = "label2";
       this.label2.Size = new System.Drawing.Size(90, 13);
       this.label2.TabIndex = 2;
       this.label2.Text = "label2";
       // 
       // StartupDialog
       // 
       this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
       this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
       this.BackColor = Color.DarkRed;
       this.ClientSize = new System.Drawing.Size(184, 46);
       this.Controls.Add(this.label2);
       this.Controls.Add(this.label1);
       this.Controls.Add(this.spinWaitCtrl1);
       this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
       this.MaximizeBox = false;
       this.MinimizeBox = false;
       this.Name = "StartupDialog";
       this.ShowIcon = false;
       this.ShowInTaskbar = false;
       this.StartPosition = FormStartPosition.CenterScreen;
       this.Text = "ThinAppHelper";
       this.ResumeLayout(false);
       this.PerformLayout();

    }
    #endregion

   /// <summary>
   /// Returns false without building when the box is already up or when the user declines the trust
   /// prompt. Otherwise it returns the succeeded flag after the modal loop ends, which happens when
   /// ShowResult closes the form.
   /// </summary>
   public static bool ShowProgress(ProjectBuilder builder) {
       // A second caller while the shared form is showing would otherwise re-enter ShowDialog on a
       // form that is already visible.
       if (instance.Visible) {
           return false;
       }
       // Restores the colour and caption from the previous run, because ShowResult leaves them
       // green or red with a result caption.
       instance.BackColor = Color.DarkRed;
       instance.spinWaitCtrl1.Spinning = true;
       instance.label1.Text = "Capturing Snapshot";
       instance.label2.Text = Path.GetFileName(builder.GetFileName());
       // Sizes the box to its longer label plus the label offset and a small margin, e.g. 113 and
       // 90 wide with Left 41 gives 113 + 41 + 5 = 159.
       instance.Width = Math.Max(instance.label1.Width, instance.label2.Width)+instance.label2.Left+5;
       // Builders that report themselves read-only skip the confirmation; any answer other than
       // Yes ends the call with false before any work is queued.
       if(!builder.IsReadOnly()) {
           if(MessageBox.Show("Are you sure you trust this program?", "ThinAppHelper", MessageBoxButtons.YesNo) != DialogResult.Yes)
               return false;
       }
       // The builder travels to the worker callback wrapped in a WorkItemHolder, which is the
       // single state object passed to the pool.
       ThreadPool.QueueUserWorkItem(new WaitCallback(RunBuildWorker), new WorkItemHolder(builder));
       // Cleared so that a previous success cannot leak into this run's result.
       instance.succeeded = false;
       // Blocks the caller in a modal loop; control returns here only once the form is closed.
       instance.ShowDialog();

       return instance.succeeded;
   }

   /// <summary>
   /// Has two roles depending on the calling thread. From a worker thread it invokes itself on the
   /// UI thread, waits, then closes the form. On the UI thread it updates the spinner, colour and
   /// caption, and records success.
   /// </summary>
   private void ShowResult(bool failed) {
       if (instance.InvokeRequired) {
           // Invoke is synchronous, so the colours and caption are already shown before the pause
           // starts.
           instance.Invoke(new UpdateStatusHandler(this.ShowResult), new object[] { failed });
           // The 2.5 s sleep runs on the calling worker thread, so the UI stays responsive while
           // the result stays visible.
           Thread.Sleep(2500);
           // Closing ends ShowDialog in ShowProgress, which then reads the succeeded flag.
           instance.Invoke(new MethodInvoker(this.Close));
       }
       else {
           // Stopping the spinner also resets its current spoke to zero and redraws it without the
           // fading trail.
           instance.spinWaitCtrl1.Spinning = false;
           // Green marks success and red marks failure; ShowProgress resets the colour to dark red
           // on the next run.
           this.BackColor = failed ? Color.Red : Color.Green;
           if (failed) {
               instance.label1.Text = "Capture Failed";
               Console.Beep(1000, 250);
           } else {
               instance.label1.Text = "Capture Succeeded";
               // This is the only place the flag becomes true, so any path that never reaches here
               // makes ShowProgress return false.
               succeeded = true;
           }
       }
   }

   /// <summary>
   /// Carries the builder into the thread-pool callback; it is immutable once constructed.
   /// </summary>
   private sealed class WorkItemHolder
   {
       private ProjectBuilder builder;

       public WorkItemHolder(ProjectBuilder builder) {
           this.builder = builder;
       }

       public ProjectBuilder GetProject() {
           return builder;
       }
   }

   /// <summary>
   /// Signature used to marshal ShowResult onto the UI thread through Invoke.
   /// </summary>
   private delegate void UpdateStatusHandler(bool state);
}

/// <summary>
/// Owner-drawn spinner that draws SpokeCount rounded lines between two radii around the control
/// centre. Each timer tick advances which spoke is fully opaque, and the other spokes fade behind
/// it. The angle and colour arrays depend on the spoke count and must be rebuilt whenever the count
/// changes.
/// </summary>
public sealed class ProgressIndicator : Control
{
    /// <summary>
    /// UI-thread WinForms timer, so the Tick handler can call Invalidate directly. Its Interval is
    /// exposed as AnimationInterval.
    /// </summary>
    private System.Windows.Forms.Timer timer1;

    private bool m_bIsAnimate;
    /// <summary>
    /// Index of the spoke drawn with full opacity; it is always kept in 0..spokes-1 by the modulo
    /// in the tick handler.
    /// </summary>
    private int m_iCurrentSpoke;
    private int m_iSpokeEndRadius;
    private int m_iNumberSpoke;
    private int m_iSpokeStartRadius;
    private int m_iSpokeThickness;

    /// <summary>
    /// Centre of the spinner, recomputed on every resize.
    /// </summary>
    private PointF m_OrignPnt;
    private Color m_SpinnerColor;

    /// <summary>
    /// Colour per position along the trail, not per spoke; OnPaint pairs position i with spoke
    /// (current + i) mod count.
    /// </summary>
    private Color[] m_SpokeColors;
    /// <summary>
    /// Angle in degrees for each spoke, measured from the positive x axis.
    /// </summary>
    private double[] m_SpokePnts;
    private ProgressStyle m_StylePreset;
    private System.ComponentModel.IContainer components;

    private readonly Color m_DefaultSpinnerColor = Color.DarkGray;

    public enum ProgressStyle
    {
        MacOSX,
        Firefox,
        MacOSX_Leopard,
        VistaAeroGlass
    }

    /// <summary>
    /// Builds the colour, angle and origin arrays before any property setter runs, so OnPaint
    /// always has arrays to index. The control starts with animation off.
    /// </summary>
    public ProgressIndicator() {

        //	Set the control styles using the SetStyle function.
        //
        SetStyle(ControlStyles.UserPaint, true);
        // Double buffering avoids flicker from the full repaint on every tick, and ResizeRedraw
        // repaints after size changes.
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);

        m_SpinnerColor = m_DefaultSpinnerColor;

        // SpokeCount is still 0 at this point, so its getter substitutes 10 and both arrays are
        // first built for 10 spokes.
        setSpokeColorArray();
        setSpokePointArray();
        setOriginPoint();

        timer1 = new System.Windows.Forms.Timer();
        timer1.Tick += timer1_Tick;

        // m_bIsAnimate is false here, so this stops the timer, zeroes the current spoke and builds
        // a non-fading colour array.
        RestartSpinner();

        // The origin depends on Width and Height, so it has to follow every resize.
        Resize += onResize;
    }

    //
    //	Description:
    //		Return back the spinner color
    //
    //	Param:
    //		void
    //
    //	Return:
    //		Color
    //
    public Color SpokeColor {
        // Setting the colour rebuilds the whole trail, because every entry derives its RGB from
        // this colour.
        get { return m_SpinnerColor; }
        set {
            m_SpinnerColor = value;
            setSpokeColorArray();
            Invalidate();
        }
    }

    //
    //	Description:
    //		Return back the distance from the center at which the spokes end
    //
    //	Param:
    //		void
    //
    //	Return:
    //		Radius in integer
    //
    public int SpokeEndRadius {
        // A stored 0 is treated as unset and replaced with 10 on first read; the OnPaint path
        // reads the field directly and does not apply this default.
        get {
            if (m_iSpokeEndRadius == 0)
                m_iSpokeEndRadius = 10;
            return m_iSpokeEndRadius;
        }
        set {
            m_iSpokeEndRadius = value;
            Invalidate();
        }
    }

    //
    //	Description:
    //		Return back the distance from the center at which the spokes start
    //
    //	Param:
    //		void
    //
    //	Return:
    //		Radius in integer
    //
    public int SpokeStartRadius {
        get {
            if (m_iSpokeStartRadius == 0)
                m_iSpokeStartRadius = 8;
            return m_iSpokeStartRadius;
        }
        set {
            m_iSpokeStartRadius = value;
            Invalidate();
        }
    }

    //
    //	Description:
    //		Return the number of spoke
    //
    //	Param:
    //		void
    //
    //	Return:
    //		Number of spoke in integer
    //
    public int SpokeCount {
        get {
            if (m_iNumberSpoke == 0)
                m_iNumberSpoke = 10;
            return m_iNumberSpoke;
        }
        // A new count is applied only when it differs from the stored one and the stored count is
        // positive. Both arrays are then rebuilt so that their lengths match, which OnPaint relies
        // on when it indexes them by count.
        set {
            if (m_iNumberSpoke != value) {
                if (m_iNumberSpoke > 0) {
                    m_iNumberSpoke = value;

                    setSpokeColorArray();
                    setSpokePointArray();
                    Invalidate();
                }
            }
        }
    }


    //
    //	Description:
    //		Return back the animate state
    //
    //	Param:
    //		void
    //
    //	Return:
    //		Animate state in boolean
    //
    public bool Spinning {
        // Setting this either way goes through RestartSpinner, which starts or stops the timer and
        // rebuilds the colours, since fading applies only while animating.
        get { return m_bIsAnimate; }
        set {
            m_bIsAnimate = value;
            RestartSpinner();
        }
    }

    //
    //	Description:
    //		Return back the thickness of the spokes
    //
    //	Param:
    //		void
    //
    //	Return:
    //		Thickness in integer
    //
    public int SpokeWidth {
        // Zero or negative stored values read back as 4.
        get {
            if (m_iSpokeThickness <= 0)
                m_iSpokeThickness = 4;
            return m_iSpokeThickness;
        }
        set {
            m_iSpokeThickness = value;
            Invalidate();
        }
    }

    //
    //	Description:
    //		Return back the interval between two animation steps
    //
    //	Param:
    //		void
    //
    //	Return:
    //		Interval in milliseconds
    //
    public int AnimationInterval {
        // Values of zero or below are ignored, so the timer keeps its previous interval.
        get { return timer1.Interval; }
        set {
            if (value > 0)
                timer1.Interval = value;
        }
    }

    //
    //	Description:
    //		Return back the preset style for spinner
    //
    //	Param:
    //		void
    //
    //	Return:
    //		Style presets of spinner
    //
    public ProgressStyle Style {
        // Each preset calls Configure with spoke count, width, start radius and end radius. For
        // example, MacOSX_Leopard gives 24 spokes, 4 px wide, running from radius 8 to radius 9.
        get { return m_StylePreset; }
        set {
            m_StylePreset = value;

            switch (m_StylePreset) {
                case ProgressStyle.MacOSX:
                    Configure(12, 2, 5, 11);
                    break;
                case ProgressStyle.Firefox:
                    Configure(9, 4, 6, 7);
                    break;
                case ProgressStyle.MacOSX_Leopard:
                    Configure(24, 4, 8, 9);
                    break;
                case ProgressStyle.VistaAeroGlass:
                    Configure(10, 4, 8, 10);
                    break;
            }
        }
    }

    //
    //	Description:
    //		Event raised when user resize this control
    //
    //	Param:
    //		sender
    //		Event argument
    //
    //	Return:
    //		void
    //
    private void onResize(object sender, EventArgs e) {
        // Only the centre changes on resize; the radii stay fixed in pixels.
        setOriginPoint();
    }


    //
    //	Description:
    //		Event raised when timer tick
    //
    //	Param:
    //		sender
    //		Event argument
    //
    //	Return:
    //		void
    //
    private void timer1_Tick(object sender, EventArgs e) {
        // Moves the opaque spoke one step and wraps it, e.g. with 24 spokes, 23 becomes 0.
        m_iCurrentSpoke = ++m_iCurrentSpoke%m_iNumberSpoke;
        Invalidate();
    }


    /// <summary>
    /// Draws nothing when the count is not positive. Otherwise it walks the spokes starting at the
    /// current one, giving the first spoke drawn trail colour 0 (full opacity) and each following
    /// spoke an increasingly opaque faded colour.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) {
        if (m_iNumberSpoke > 0)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // j is the spoke index and i the trail position; the two are offset by the current
            // spoke.
            int j = m_iCurrentSpoke;
            for (int i = 0; i < m_iNumberSpoke; i++)
            {
                // Wraps the spoke index, e.g. current 20 with 24 spokes draws spokes 20..23 and
                // then 0..19.
                j %= m_iNumberSpoke;

                // The start and end points lie on the same ray at the two radii, so each spoke is
                // a short radial segment.
                drawLines(e.Graphics, getCoordinate(m_OrignPnt, m_iSpokeStartRadius, m_SpokePnts[j]),
                          getCoordinate(m_OrignPnt, m_iSpokeEndRadius, m_SpokePnts[j]), m_SpokeColors[i],
                          m_iSpokeThickness);
                ++j;
            }
        }
        base.OnPaint(e);
    }

    //
    //	Description:
    //		Return back the total preferred size of the control
    //
    //	Param:
    //		proposedSize
    //
    //	Return:
    //		Size -> the preferred size
    //
    public override Size GetPreferredSize(Size proposedSize) {
        // Only the width is derived, as twice the end radius plus the pen width, e.g. (9 + 4) * 2
        // = 26. The proposed height is returned unchanged.
        proposedSize.Width = (m_iSpokeEndRadius + m_iSpokeThickness)*2;
        return proposedSize;
    }

    //
    //	Description:
    //		This function is used to change the alpha(transparency) of the color
    //
    //	Param:
    //		color - original color
    //		alpha - new alpha
    //
    //	Return:
    //		The new color
    //
    private Color changeColorAlpha(Color color, int alpha) {
        // Keeps the colour's RGB channels and replaces only its alpha.
        int r = color.R;
        int g = color.G;
        int b = color.B;

        return Color.FromArgb(alpha, Math.Min(r, 255), Math.Min(g, 255), Math.Min(b, 255));
    }

    //
    //	Description:
    //		This function is used to update the color array for the spokes
    //
    private void setSpokeColorArray() {
        // Passes the stored count as the fade length. When it equals SpokeCount, only index 0
        // keeps the full colour.
        m_SpokeColors = setSpokeColorArray(m_SpinnerColor, m_bIsAnimate, m_iNumberSpoke);
    }

    //
    //	Description:
    //		This function is used to build the color array for the spokes
    //
    private Color[] setSpokeColorArray(Color mainColor, bool isAnimate, int numOfSpoke) {
        // Array length comes from the SpokeCount getter, which also substitutes 10 for an unset
        // count.
        var colors = new Color[SpokeCount];

        // Alpha step per trail position; for 24 spokes it is 255 / 24 = 10, so positions 1..23 get
        // alpha 10, 20 ... 230.
        var increment = (byte) (255/SpokeCount);

        byte alpha = 0;
        for (int i = 0; i < SpokeCount; i++) {
            if (isAnimate) {
                // Index 0 is the leading opaque spoke. Indices below SpokeCount - numOfSpoke also
                // keep the full colour, which covers the case where the passed count is smaller
                // than the array length.
                if ((i == 0) || (i < SpokeCount - numOfSpoke))
                    colors[i] = mainColor;
                else {
                    alpha += increment;
                    if (alpha > 255) alpha = 255;

                    colors[i] = changeColorAlpha(mainColor, alpha);
                }
            }

            else
                colors[i] = mainColor;
        }
        return colors;
    }

    //
    //	Description:
    //		This function is used to update the center point of the spinner
    //
    private void setOriginPoint() {
        m_OrignPnt = getOriginPoint(this);
    }

    private PointF getOriginPoint(Control control) {
        // Integer division, e.g. a 45 x 47 control gives (22, 22); the y value is shifted up one
        // pixel.
        return new PointF(control.Width / 2, control.Height / 2 - 1);
    }

    private void drawLines(Graphics g, PointF pnt1, PointF pnt2, Color newForeColor, int penWidth) {
        // Round caps make each short spoke look like a rounded dash; the pen is disposed after
        // every line.
        using (var pen = new Pen(newForeColor, penWidth)) {
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            g.DrawLine(pen, pnt1, pnt2);
        }
    }

    //
    //	Description:
    //		This function is used get the coordinate of the point based
    //		on the deg angle and the distance from originPnt
    //
    //	Param:
    //		originPnt -> origin point
    //		distance -> used to calculate the coordinate
    //		angle -> used to calculate the coordinate
    //
    //	Return:
    //
    private PointF getCoordinate(PointF originPnt, int distance, double angle) {
        double Rad;

        // Converts degrees to radians. Screen y grows downward, so increasing angles run
        // clockwise.
        Rad = Math.PI*angle/180;

        var pt = new PointF(originPnt.X + distance*(float) Math.Cos(Rad),
                            originPnt.Y + distance*(float) Math.Sin(Rad));
        return pt;
    }

    //
    //	Description:
    //		Return the deg angle for each spoke in an array
    //
    //	Param:
    //		void
    //
    //	Return:
    //		array deg for each spoke
    //
    private void setSpokePointArray() {
        m_SpokePnts = setSpokePointArray(SpokeCount);
    }

    private double[] setSpokePointArray(int numOfSpoke) {
        var arr = new double[numOfSpoke];

        // Spokes are evenly spaced, e.g. 24 spokes gives 15 degrees each.
        double degree = 360d/numOfSpoke;

        for (int i = 0; i < numOfSpoke; i++) {
            // Cumulative angles start at one step rather than at zero, e.g. 15, 30 ... 360 for 24
            // spokes.
            arr[i] = (i == 0) ? degree : arr[i - 1] + degree;
        }
        return arr;
    }

    //
    //	Description:
    //		This function is used to start/stop the spinner
    //
    //	Param:
    //		void
    //
    //	Return:
    //		void
    //
    private void RestartSpinner() {
        // Stopping also resets the opaque spoke to 0, so the next start begins from the same
        // place.
        if (m_bIsAnimate)
            timer1.Start();
        else {
            timer1.Stop();
            m_iCurrentSpoke = 0;
        }

        // The colour array depends on the animate flag, so it is rebuilt after every start or
        // stop.
        setSpokeColorArray();
        Invalidate();
    }

    //
    //	Description:
    //		This function is used to apply style to the spinner
    //		call by Style Property Set
    //
    //	Param:
    //		spokeCount -> total number of spoke
    //		spokeWidth -> thickness of the spoke
    //		startRadius -> distance at which the spokes start
    //		endRadius -> distance at which the spokes end
    //
    //	Return:
    //		void
    //
    public void Configure(int spokeCount, int spokeWidth, int startRadius, int endRadius) {
        // Each property setter triggers its own repaint request and the final Invalidate adds one
        // more; the requests merge into a single paint.
        SpokeCount = spokeCount;
        SpokeWidth = spokeWidth;
        SpokeStartRadius = startRadius;
        SpokeEndRadius = endRadius;

        Invalidate();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}

/// <summary>
/// Converts between strings and bytes using either UTF-8 or the configured code page. Bit 2048 of a
/// flag value selects UTF-8, which matches the bit ArchiveEntry.IsUtf8 manages.
/// </summary>
public sealed class EncodingHelper
{
    private EncodingHelper(){}
    /// <summary>
    /// Captured once from the culture of the thread that first touches the type; setting CodePage
    /// afterwards changes it for all callers.
    /// </summary>
    private static int mCodePage = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.OEMCodePage;
    public static int CodePage{ 
        get{ return mCodePage; }
        set{ mCodePage = value; }
    }

    /// <summary>
    /// Decodes only the first len bytes, and null input yields an empty string rather than an
    /// exception.
    /// </summary>
    public static string DecodeBytes(byte[] chars, int len){
        if (chars == null) return string.Empty;
        return System.Text.Encoding.GetEncoding(EncodingHelper.CodePage).GetString(chars, 0, len);
    }
    public static string DecodeBytes(byte[] chars){ 
        if (chars == null) return string.Empty;
        return DecodeBytes(chars, chars.Length);
    }
    public static string DecodeBytes(int flag, byte[] chars, int len) 
    { 
        if (chars == null) return string.Empty;
        // With 2048 set, e.g. GeneralPurposeFlags of 0x0800, the bytes are read as UTF-8;
        // otherwise the code-page overload is used.
        if ((flag & 2048) != 0) {
            return System.Text.Encoding.UTF8.GetString(chars, 0, len);
        }
        return DecodeBytes(chars, len);
    }
    public static string DecodeBytes(int flag, byte[] chars){ 
        if (chars == null) return string.Empty;
        if ((flag & 2048) != 0) {
            return System.Text.Encoding.UTF8.GetString(chars, 0, chars.Length);
        }
        return DecodeBytes(chars, chars.Length);
    }
    /// <summary>
    /// Null yields an empty array, mirroring the decode side.
    /// </summary>
    public static byte[] EncodeString(string chars){ 
        if (chars == null) return new byte[0];
        return System.Text.Encoding.GetEncoding(EncodingHelper.CodePage).GetBytes(chars);
    }
    public static byte[] EncodeString(int flag, string chars){
        if (chars == null) return new byte[0];
        if ((flag & 2048) != 0) {
            return System.Text.Encoding.UTF8.GetBytes(chars);
        }
        return EncodeString(chars);
    }
}

/// <summary>
/// This class represents an entry in a zip archive.  This can be a file
/// or a directory.
/// </summary>
public sealed class ArchiveEntry : ICloneable
{
    /// <summary>
    /// Bits recording which optional fields were explicitly set; getters report -1 or 0 for fields
    /// whose bit is clear.
    /// </summary>
    [Flags]
    private enum FieldFlags : byte
    {
        None = 0,
        CompressedSize = 1,
        UncompressedSize = 2,
        Crc = 4,
        Time = 8,
        ExternalAttributes = 16
    }

    /// <summary>
    /// Starts at None, so sizes, CRC and attributes read as unknown until assigned.
    /// </summary>
    private FieldFlags known;
    private ushort versionMadeBy;
    private string name;
    private ulong compressedSize;
    private ulong uncompressedSize;
    private ushort versionToExtract;
    private uint crc;
    private uint dosTime;
    private byte[] extra;
    private string comment;
    private int flags;
    private long offset;
    private bool forceZip64;
    private byte internalFlags;

    /// <summary>
    /// Creates a zip entry with the given name.
    /// </summary>
    /// <param name="name">
    /// The name for this entry.  Can include directory components.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// Name is null
    /// </exception>
    /// <exception cref="ArgumentException">
    /// Name is longer than 0xffff chars
    /// </exception>
    public ArchiveEntry(string name)
        : this(name, 0, 45, CompressionMethod.Deflated) {
    }

    /// <summary>
    /// Passing 0 as the version leaves VersionNeeded to be computed from the entry's properties.
    /// </summary>
    internal ArchiveEntry(string name, int versionRequiredToExtract)
        : this(name, versionRequiredToExtract, 45, CompressionMethod.Deflated) {
    }

    /// <summary>
    /// Initializers run before every constructor body; -1 here does not mark the attributes known,
    /// only the flag does.
    /// </summary>
    private int externalAttributes = -1;
    private CompressionMethod method = CompressionMethod.Deflated;
    private long diskStartNumber = -1;

    /// <summary>
    /// Validates the arguments before storing anything. The made-by value goes in whole, so its
    /// high byte becomes HostSystem, e.g. 45 gives host 0.
    /// </summary>
    internal ArchiveEntry(string name, int versionRequiredToExtract, int madeByInfo, CompressionMethod method) {
        if (name == null) {
            throw new ArgumentNullException("name");
        }

        if (name.Length > 0xFFFF) {
            throw new ArgumentException("Name is too long", "name");
        }

        // Zero means compute the version later; other values must be at least 10.
        if (versionRequiredToExtract != 0
            && versionRequiredToExtract < 10) {
            throw new ArgumentOutOfRangeException("versionRequiredToExtract");
        }

        // Goes through the property setter, so the DOS time is encoded and marked known from
        // construction on.
        LastModified = DateTime.Now;
        this.name = name;
        versionMadeBy = (ushort)madeByInfo;
        versionToExtract = (ushort)versionRequiredToExtract;
        this.method = method;
    }

    /// <summary>
    /// Creates a copy of the given zip entry.
    /// </summary>
    /// <param name="entry">
    /// The entry to copy.
    /// </param>
    [Obsolete("Use Clone instead")]
    public ArchiveEntry(ArchiveEntry entry) {
        if (entry == null) {
            throw new ArgumentNullException("entry");
        }
        known = entry.known;
        name = entry.name;
        compressedSize = entry.compressedSize;
        uncompressedSize = entry.uncompressedSize;
        crc = entry.crc;
        dosTime = entry.dosTime;
        method = entry.method;
        comment = entry.comment;
        versionToExtract = entry.versionToExtract;
        versionMadeBy = entry.versionMadeBy;
        externalAttributes = entry.externalAttributes;
        flags = entry.flags;
        diskStartNumber = entry.diskStartNumber;
        offset = entry.offset;
        forceZip64 = entry.forceZip64;
        // The extra-data array is copied rather than shared, so changes to one entry's bytes do
        // not affect the other.
        if (entry.extra != null) {
            extra = new byte[entry.extra.Length];
            Array.Copy(entry.extra, 0, extra, 0, entry.extra.Length);
        }
    }

    public bool HasCrc {
        get { return (known & FieldFlags.Crc) != 0; }
    }

    /// <summary>
    /// Bit 0 of the general-purpose flags; setting or clearing it leaves all other bits unchanged.
    /// </summary>
    public bool IsEncrypted {
        get { return (flags & 1) != 0; }
        set {
            if (value) {
                flags |= 1;
                return;
            }
            flags &= ~1;
        }
    }

    /// <summary>
    /// Bit 11 (2048) of the general-purpose flags, the same bit EncodingHelper checks when decoding
    /// names.
    /// </summary>
    public bool IsUtf8 {
        get { return (flags & 2048) != 0; }
        set {
            if (value) {
                flags |= 2048;
                return;
            }
            flags &= ~2048;
        }
    }

    internal byte InternalFlags {
        get { return internalFlags; }
        set { internalFlags = value; }
    }

    public int GeneralPurposeFlags {
        get { return flags; }
        set { flags = value; }
    }

    public long DiskStartNumber {
        get { return diskStartNumber; }
        set { diskStartNumber = value; }
    }

    public long ArchiveOffset {
        get { return offset; }
        set { offset = value; }
    }

    /// <summary>
    /// Gets or sets the external attributes; -1 when they are not known.
    /// </summary>
    public int ExternalAttributes {
        get {
            if ((known & FieldFlags.ExternalAttributes) == 0) {
                return -1;
            }
            return externalAttributes;
        }
        set {
            externalAttributes = value;
            known |= FieldFlags.ExternalAttributes;
        }
    }

    public int VersionMadeBy {
        // Low byte of the made-by field; the high byte is HostSystem.
        get { return versionMadeBy & 0xff; }
    }

    public bool HasDosHostSystem {
        // In the zip format, host 0 is MS-DOS and host 10 is NTFS, both of which use DOS-style
        // attributes.
        get { return HostSystem == 0 || HostSystem == 10; }
    }

    /// <summary>
    /// True only when attributes are known, the host uses DOS attributes and every requested bit is
    /// set, e.g. 16 for a directory or 8 for a volume label.
    /// </summary>
    private bool HasDosAttributes(int attributes) {
        bool result = false;
        if ((known & FieldFlags.ExternalAttributes) != 0) {
            if (HostSystem == 0 || HostSystem == 10) {
                if ((ExternalAttributes & attributes) == attributes) {
                    result = true;
                }
            }
        }
        return result;
    }

    public int HostSystem {
        get { return (versionMadeBy >> 8) & 0xff; }
        set {
            // Keeps the low version byte and replaces the high byte, e.g. 45 with host 3 becomes
            // 45 | 0x300 = 813.
            versionMadeBy &= 0xff;
            versionMadeBy |= (ushort)((value & 0xff) << 8);
        }
    }

    public int VersionNeeded {
        get {
            // An explicit version from construction always wins over the computed one.
            if (versionToExtract != 0) {
                return versionToExtract;
            }
            // The checks run in priority order: Zip64 needs 45; Deflate, a directory or encryption
            // needs 20; a volume label needs 11; anything else needs 10. For example, a plain
            // Stored file reports 10.
            int result = 10;
            if (NeedsZip64) {
                result = 45;
            } else if (CompressionMethod.Deflated == method) {
                result = 20;
            } else if (IsDirectory) {
                result = 20;
            } else if (IsEncrypted) {
                result = 20;
            } else if (HasDosAttributes(8)) {
                result = 11;
            }
            return result;
        }
    }

    public bool CanExtract {
        get {
            if (VersionNeeded <= 45) {
                // Only these four version levels are accepted, and then only when the compression
                // method is Deflated or Stored.
                if (VersionNeeded == 10 || VersionNeeded == 11 || VersionNeeded == 20 || VersionNeeded == 45) {
                    return IsCompressionSupported;
                }
            }
            return false;
        }
    }

    public void RequireZip64() {
        forceZip64 = true;
    }

    public bool IsZip64 {
        get { return forceZip64; }
    }

    /// <summary>
    /// True when Zip64 was forced, or when either size reaches 0xFFFFFFFF and the version allows
    /// Zip64 (unset, or at least 45).
    /// </summary>
    public bool NeedsZip64Sizes {
        get {
            bool result = forceZip64;
            if (!result) {
                ulong trueSize = uncompressedSize;
                // Encrypted data carries a 12-byte header, e.g. 4294967285 + 12 = 4294967297,
                // which crosses the 32-bit limit.
                if (versionToExtract == 0 && IsEncrypted) {
                    trueSize += 12;
                }
                result = (compressedSize >= uint.MaxValue || trueSize >= uint.MaxValue)
                    && (versionToExtract == 0 || versionToExtract >= 45);
            }
            return result;
        }
    }

    public bool NeedsZip64 {
        // Also requires Zip64 when the header offset no longer fits in 32 bits.
        get { return NeedsZip64Sizes || offset >= uint.MaxValue; }
    }

    /// <summary>
    /// Reads 0 until a time has been set; the setter truncates the value to 32 bits.
    /// </summary>
    public long ModifiedDosTime {
        get {
            if ((known & FieldFlags.Time) == 0) {
                return 0;
            }
            return dosTime;
        }
        set {
            dosTime = (uint)value;
            known |= FieldFlags.Time;
        }
    }

    /// <summary>
    /// Get or set the file last modification time.  This value is in local time.
    /// </summary>
    public DateTime LastModified
    {
        get
        {
            // Decodes the packed DOS fields: seconds/2 in bits 0-4, minutes in 5-10, hours in
            // 11-15, day in 16-20, month in 21-24 and the year offset in 25-31. Each field is
            // clamped so that DateTime never throws.
            uint sec = Math.Min(59u, 2 * (dosTime & 0x1f));
            uint min = Math.Min(59u, (dosTime >> 5) & 0x3f);
            uint hrs = Math.Min(23u, (dosTime >> 11) & 0x1f);
            uint mon = Math.Max(1u, Math.Min(12u, (dosTime >> 21) & 0xf));
            uint year = ((dosTime >> 25) & 0x7f) + 1980;
            // The day is clamped into the month, e.g. day 31 in February 2001 becomes 28, and day
            // 0 becomes 1.
            int day = Math.Max(1, Math.Min(DateTime.DaysInMonth((int)year, (int)mon), (int)((dosTime >> 16) & 0x1f)));

            return new DateTime((int)year, (int)mon, day, (int)hrs, (int)min, (int)sec);
        }

        // Dates outside what 7 year bits can hold are pinned to the first or last instant of the
        // range, 1980-01-01 00:00:00 and 2107-12-31 23:59:58 once seconds are halved.
        set
        {
            uint year = (uint)value.Year;
            uint month = (uint)value.Month;
            uint day = (uint)value.Day;
            uint hour = (uint)value.Hour;
            uint minute = (uint)value.Minute;
            uint second = (uint)value.Second;

            if (year < 1980)
            {
                year = 1980;
                month = 1;
                day = 1;
                hour = 0;
                minute = 0;
                second = 0;
            }
            else if (year > 2107)
            {
                year = 2107;
                month = 12;
                day = 31;
                hour = 23;
                minute = 59;
                second = 59;
            }

            // Seconds are halved, so 13:45:31 stores 15 and reads back as 13:45:30. Setting the
            // time also marks it known through ModifiedDosTime.
            ModifiedDosTime = (long)(((year - 1980) & 0x7F) << 25 | month << 21 | day << 16 | hour << 11 | minute << 5 | second >> 1);
        }
    }

    /// <summary>
    /// Get the name for this entry.
    /// </summary>
    public string FileName { get { return name; } }

    /// <summary>
    /// Gets/sets the compressed size; -1 when it is not known.
    /// </summary>
    public long CompressedSize  
    { 
        // A stored -1 cannot be told apart from unknown, because unknown is decided by the flag
        // alone.
        get 
        { 
            if ((known & FieldFlags.CompressedSize) == 0) {
                return -1;
            }
            return (long)compressedSize; 
        }

        set
        {
            compressedSize = (ulong)value;    
            known |= FieldFlags.CompressedSize;
        }
    }

    /// <summary>
    /// Gets/Sets the uncompressed size; -1 when it is not known.
    /// </summary>
    public long UncompressedSize  
    {
        get 
        { 
            if ((known & FieldFlags.UncompressedSize) == 0) {
                return -1;
            }
            return (long)uncompressedSize; 
        }

        set
        {
            uncompressedSize = (ulong)value;
            known |= FieldFlags.UncompressedSize;
        }
    }

    public long Crc {
        get {
            if ((known & FieldFlags.Crc) == 0) {
                return -1;
            }
            // Masks to the unsigned 32-bit value, so a CRC with the top bit set still reads as
            // positive.
            return crc & 0xFFFFFFFFL;
        }
        set {
            if ((crc & 0xFFFFFFFF00000000UL) != 0UL) {
                throw new ArgumentOutOfRangeException("value");
            }
            crc = (uint)value;
            known |= FieldFlags.Crc;
        }
    }

    /// <summary>
    /// Gets or sets the compression method. Only Deflated and Stored are 
    /// currently supported.
    /// </summary>
    public CompressionMethod CompressionMethod { 
        get { return method; }
        // Only Deflated and Stored pass; any other method throws and leaves the current method
        // unchanged.
        set {
            if (!IsSupportedMethod(value)) {
                throw new NotSupportedException("Compression method not supported");
            }
            method = value;
        }
    }

    /// <summary>
    /// The getter hands out the internal array, while the setter stores a copy limited to 0xFFFF
    /// bytes, the zip field's 16-bit size.
    /// </summary>
    public byte[] ExtraData {
        get { return extra; }
        set {
            if (value == null) {
                extra = null;
                return;
            }
            if (value.Length > 0xFFFF) {
                throw new ArgumentOutOfRangeException("value");
            }
            extra = new byte[value.Length];
            Array.Copy(value, 0, extra, 0, value.Length);
        }
    }

    /// <summary>
    /// Applies the Zip64 sizes and offset from the extra data, then sets LastModified from an NTFS
    /// time block or, failing that, a Unix timestamp block. A local header reads both sizes; the
    /// central directory reads only the fields saturated at 0xFFFFFFFF.
    /// </summary>
    internal void ParseExtraData(bool localHeader) {
        ExtraFieldReader reader = new ExtraFieldReader(extra);
        if (reader.Find(1)) {
            // Tag 1 holds the Zip64 sizes and is rejected on entries whose low version byte is
            // below 45.
            if ((versionToExtract & 0xff) < 45) {
                throw new UnknownTimeModeException("Zip64 extra data found for an entry of a lower version");
            }
            forceZip64 = true;
            if (reader.GetLength() < 4) {
                throw new UnknownTimeModeException("Zip64 extra data is too short");
            }
            // In the central directory only saturated fields appear in the Zip64 block, so the
            // reads here must follow the same conditions to stay aligned with its layout.
            if (localHeader || compressedSize == uint.MaxValue) {
                compressedSize = (ulong)reader.ReadLong();
            }
            if (localHeader || uncompressedSize == uint.MaxValue) {
                uncompressedSize = (ulong)reader.ReadLong();
            }
            // The offset appears only in central-directory records, never in local headers.
            if (!localHeader && offset == uint.MaxValue) {
                offset = reader.ReadLong();
            }
        } else if ((versionToExtract & 0xff) >= 45) {
            // A Zip64-version entry with a saturated size must carry tag 1, because otherwise the
            // true size is unrecoverable.
            if (compressedSize == uint.MaxValue || uncompressedSize == uint.MaxValue) {
                throw new UnknownTimeModeException("Zip64 extra data is missing");
            }
        }

        // Tag 10 is the NTFS block: 4 reserved bytes followed by attribute records, each made of a
        // 2-byte tag, a 2-byte length and its data.
        if (reader.Find(10)) {
            if (reader.GetLength() < 8) {
                throw new UnknownTimeModeException("NTFS extra data is too short");
            }
            reader.ReadInt();
            // Walks the records until too few bytes remain for another record header, skipping any
            // whose tag is not 1.
            while (reader.GetUnreadCount() >= 4) {
                int ntfsTag = reader.ReadShort();
                int ntfsLength = reader.ReadShort();
                if (ntfsTag == 1) {
                    // Attribute 1 holds three 8-byte FILETIMEs; only the first, the modification
                    // time, is used, and it is converted to local time.
                    if (ntfsLength >= 24) {
                        long lastModification = reader.ReadLong();
                        reader.ReadLong();
                        reader.ReadLong();
                        LastModified = DateTime.FromFileTime(lastModification);
                    }
                    break;
                }
                reader.Skip(ntfsLength);
            }
        } else if (reader.Find(21589)) {
            // Tag 21589 (0x5455) is the extended timestamp block, whose first byte says which
            // times follow.
            int length = reader.GetLength();
            int unixFlags = reader.ReadByte();
            // Bit 0 means a modification time is present as 32-bit Unix seconds; at least 5 bytes
            // are needed for the flag plus that value.
            if ((unixFlags & 1) != 0 && length >= 5) {
                int seconds = reader.ReadInt();
                // Seconds are counted from the UTC epoch and then shifted to local time, because
                // LastModified works in local time.
                LastModified = (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) + new TimeSpan(0, 0, 0, seconds, 0)).ToLocalTime();
            }
        }
    }

    public string Comment {
        get { return comment; }
        set {
            // Null is allowed; the length limit matches the zip format's 16-bit comment length.
            if (value != null && value.Length > 0xFFFF) {
                throw new ArgumentOutOfRangeException("value", "Comment is too long");
            }
            comment = value;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the entry is a directory
    /// </summary>
    public bool IsDirectory {  get { 
        // A name ending in '/' or '\\' marks a directory, e.g. "docs/", as does the DOS directory
        // attribute; an empty name relies on the attribute alone.
        int nameLength = name.Length;
        bool result =
            ((nameLength > 0) &&
                ((name[nameLength - 1] == '/') || (name[nameLength - 1] == '\\'))) ||
                    HasDosAttributes(16);
        return result;
       }
    }

    public bool IsFile { get { 
        // Volume-label entries (attribute 8) count as neither file nor directory.
        return (!this.IsDirectory && !HasDosAttributes(8));
    }}

    public bool IsCompressionSupported {
        get { return IsSupportedMethod(CompressionMethod); }
    }

    public object Clone() {
        // MemberwiseClone shares reference fields, so only the mutable extra array is copied by
        // hand; the strings are immutable.
        ArchiveEntry result = (ArchiveEntry)MemberwiseClone();
        if (extra != null) {
            result.extra = new byte[extra.Length];
            Array.Copy(extra, 0, result.extra, 0, extra.Length);
        }
        return result;
    }

    public override string ToString() {
        return name;
    }

    public static bool IsSupportedMethod(CompressionMethod method) {
        return method == CompressionMethod.Deflated || method == CompressionMethod.Stored;
    }

    /// <summary>
    /// Converts a path into a relative name with forward slashes. For example, "C:\dir\a.txt"
    /// becomes "dir/a.txt" on Windows, and null becomes an empty string.
    /// </summary>
    public static string SanitizeName(string name) {
        if (name == null) {
            return string.Empty;
        }
        if (Path.IsPathRooted(name)) {
            name = name.Substring(Path.GetPathRoot(name).Length);
        }
        name = name.Replace("\\", "/");
        // Removes every leading slash left after the root is stripped, so the result never starts
        // with '/'.
        while (name.Length > 0 && name[0] == '/') {
            name = name.Remove(0, 1);
        }
        return name;
    }
}

/// <summary>
/// Menu item that swaps its displayed image when the mouse enters and leaves. Every constructor
/// hooks the handlers, so both images apply whichever overload is used.
/// </summary>
public sealed class ImageMenuItem : ToolStripMenuItem
{
    private Image normalImage;
    private Image hoverImage;

    public ImageMenuItem() {
        Initialize();
    }

    public ImageMenuItem(string text) : base(text) {
        Initialize();
    }

    public ImageMenuItem(Image image) : base(image) {
        Initialize();
    }

    public ImageMenuItem(string text, Image image) : base(text, image) {
        Initialize();
    }

    public ImageMenuItem(string text, Image image, EventHandler onClick) : base(text, image, onClick) {
        Initialize();
    }

    public ImageMenuItem(string text, Image image, params ToolStripItem[] dropDownItems) : base(text, image, dropDownItems) {
        Initialize();
    }

    public ImageMenuItem(string text, Image image, EventHandler onClick, Keys shortcutKeys) : base(text, image, onClick, shortcutKeys) {
        Initialize();
    }

    public ImageMenuItem(string text, Image image, EventHandler onClick, string name) : base(text, image, onClick, name) {
        Initialize();
    }

    private void Initialize() {
        this.MouseEnter += OnItemMouseEnter;
        this.MouseLeave += OnItemMouseLeave;
    }

    /// <summary>
    /// Shows HoverImage even when it is null, which clears the image while the mouse is over the
    /// item.
    /// </summary>
    private void OnItemMouseEnter(object sender, EventArgs e) {
        base.Image = hoverImage;
    }

    /// <summary>
    /// Shows NormalImage, not the image passed to a constructor, which goes only to base.Image.
    /// </summary>
    private void OnItemMouseLeave(object sender, EventArgs e) {
        base.Image = normalImage;
    }

    public Image HoverImage {
        get { return hoverImage; }
        set { hoverImage = value; }
    }

    public Image NormalImage {
        get { return normalImage; }
        // Also updates the displayed image right away, unlike HoverImage, which takes effect on
        // the next mouse enter.
        set {
            normalImage = value;
            base.Image = value;
        }
    }
}

#region Encryption

/// <summary>
/// Password based Rijndael encryption of data, text and files.
/// </summary>
public sealed class RijndaelHelper
{
    public RijndaelHelper(){}

    /// <summary>
    /// A fresh deriver per call restarts its byte stream, so the same passphrase always yields the
    /// same key and IV.
    /// </summary>
    private static System.Security.Cryptography.PasswordDeriveBytes getkey( string passphrase ) {
        // The salt bytes are fixed, so output depends only on the passphrase; this is what lets
        // the Decrypt overloads rebuild the key used by Encrypt.
        System.Security.Cryptography.PasswordDeriveBytes key = new System.Security.Cryptography.PasswordDeriveBytes(passphrase, System.Text.Encoding.ASCII.GetBytes("<SALT_PLACEHOLDER>"));
        return key;
    }

    /// <summary>
    /// Uses Rijndael with the library defaults, CBC mode and PKCS7 padding; the key and IV lengths
    /// must suit the algorithm.
    /// </summary>
    public static byte[] Encrypt(byte[] data, byte[] key, byte[] iv) {
        using (System.IO.MemoryStream output = new System.IO.MemoryStream()) {
            System.Security.Cryptography.Rijndael algorithm = System.Security.Cryptography.Rijndael.Create();
            algorithm.Key = key;
            algorithm.IV = iv;
            System.Security.Cryptography.CryptoStream cryptoStream = null;
            try {
                cryptoStream = new System.Security.Cryptography.CryptoStream
                    (output, algorithm.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
                // Output is complete only after the stream is closed, because closing flushes the
                // final padded block.
                cryptoStream.Write(data, 0, data.Length);
            }
            finally{
                if (cryptoStream != null){
                    cryptoStream.Close();
                }
            }
            // ToArray still works after CryptoStream.Close has closed the underlying MemoryStream.
            return output.ToArray();
        }
    }

    /// <summary>
    /// Mirrors Encrypt; padding is checked and removed when the stream is closed in the finally
    /// block.
    /// </summary>
    public static byte[] Decrypt( byte[] data, byte[] key, byte[] iv) {
        using (System.IO.MemoryStream output = new System.IO.MemoryStream()) {
            System.Security.Cryptography.Rijndael algorithm = System.Security.Cryptography.Rijndael.Create();
            algorithm.Key = key;
            algorithm.IV = iv;
            System.Security.Cryptography.CryptoStream cryptoStream = null;
            try {
                cryptoStream = new System.Security.Cryptography.CryptoStream
                    (output, algorithm.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
                cryptoStream.Write(data, 0, data.Length);
            } finally {
                cryptoStream.Close();
            }
            return output.ToArray();
        }
    }

    public static byte[] Encrypt( byte[] source, string passphrase) {
        System.Security.Cryptography.PasswordDeriveBytes passphraseBytes = getkey( passphrase );
        // The first 32 derived bytes form the key and the next 16 the IV; the order matters
        // because each GetBytes call continues the same stream.
        return Encrypt( source, passphraseBytes.GetBytes( 32 ), passphraseBytes.GetBytes( 16 ) );
    }

    public static byte[] Decrypt(byte[] crypted, string passphrase ) {
        System.Security.Cryptography.PasswordDeriveBytes passphraseBytes = getkey( passphrase );
        return Decrypt(crypted, passphraseBytes.GetBytes( 32 ), passphraseBytes.GetBytes( 16 ));
    }

    public static string Encrypt(string cleartext, string passphrase) {
        // Text is taken as UTF-16 bytes and the result is Base64, so Decrypt(string) must reverse
        // both steps.
        byte[] clearbytes = System.Text.Encoding.Unicode.GetBytes(cleartext);
        System.Security.Cryptography.PasswordDeriveBytes passphraseBytes = getkey( passphrase );
        byte[] cryptedbytes = Encrypt(clearbytes, passphraseBytes.GetBytes( 32 ), passphraseBytes.GetBytes( 16 ));
        return Convert.ToBase64String(cryptedbytes);
    }

    /// <summary>
    /// Base64 decoding happens before key derivation, so malformed text fails before any
    /// cryptography runs.
    /// </summary>
    public static string Decrypt(string crypted, string passphrase) {
        byte[] clearbytes = System.Convert.FromBase64String(crypted);
        System.Security.Cryptography.PasswordDeriveBytes passphraseBytes = getkey( passphrase );
        byte[] decryptedbytes = Decrypt(clearbytes, passphraseBytes.GetBytes( 32 ), passphraseBytes.GetBytes( 16 ));
        return System.Text.Encoding.Unicode.GetString(decryptedbytes);
    }

    /// <summary>
    /// Streams the source through the encryptor in 4096-byte chunks, so large files are never held
    /// in memory. The target is created or truncated.
    /// </summary>
    public static void EncryptFile( string sourceFile, string targetFile, string passphrase ) {
        System.IO.FileStream input = null;
        System.IO.FileStream output = null;
        System.Security.Cryptography.CryptoStream cryptoStream = null;
        try {
            input = new System.IO.FileStream( sourceFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            output = new System.IO.FileStream( targetFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.Security.Cryptography.PasswordDeriveBytes pde = getkey( passphrase );
            System.Security.Cryptography.Rijndael algorithm = System.Security.Cryptography.Rijndael.Create();
            algorithm.Key = pde.GetBytes( 32 );
            algorithm.IV = pde.GetBytes( 16 );
            cryptoStream = new System.Security.Cryptography.CryptoStream
                ( output, algorithm.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
            int bufferLength = 0x1000;
            byte[] buffer = new byte[ 0x1000 ];
            int read;
            // The final zero-length read writes nothing; the loop then ends and the finally block
            // closes the streams.
            do {
                read = input.Read( buffer, 0, bufferLength );
                cryptoStream.Write(buffer, 0, read);
            } while( read != 0 );
        } finally {
            // The crypto stream is closed first so that its final block reaches the output file
            // before that file is closed.
            if ( cryptoStream != null) {
                cryptoStream.Close();
            }
            if ( output != null ) {
                output.Close();
            }
            if ( input != null ) {
                input.Close();
            }
        }
    }

    /// <summary>
    /// Same chunked flow as EncryptFile, with the decryptor and the same key and IV derivation.
    /// </summary>
    public static void DecryptFile( string sourceFile, string targetFile, string passphrase ) {
        System.IO.FileStream input = null;
        System.IO.FileStream output = null;
        System.Security.Cryptography.CryptoStream cryptoStream = null;
        try {
            // FileShare.Read lets other readers keep the source open during decryption.
            input = new System.IO.FileStream( sourceFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read );
            output = new System.IO.FileStream( targetFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.Security.Cryptography.PasswordDeriveBytes pde = getkey(passphrase);
            System.Security.Cryptography.Rijndael algorithm = System.Security.Cryptography.Rijndael.Create();
            algorithm.Key = pde.GetBytes( 32 );
            algorithm.IV = pde.GetBytes( 16 );
            cryptoStream = new System.Security.Cryptography.CryptoStream( output, algorithm.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write );
            int bufferLength = 0x1000;
            byte[] buffer = new byte[ 0x1000 ];
            int read;
            do{
                read = input.Read( buffer, 0, bufferLength );
                cryptoStream.Write( buffer, 0, read );
            } while ( read != 0 );
        } finally {
            if ( cryptoStream != null) {
                cryptoStream.Close();
            }
            if ( output != null ) {
                output.Close();
            }
            if ( input != null ) {
                input.Close();
            }
        }
    }
}

#endregion

/// <summary>
/// Application exception that carries only a message.
/// </summary>
public sealed class AppException : System.Exception
{
    public AppException(string message) : base(message) {}
}

#region DebugHelpers
/// <summary>
/// Native helpers
/// </summary>
public sealed class NativeMethods
{
    /// <summary>
    /// Calls the CLR strong-name check in mscoree.dll; the in flags pass straight through and the
    /// out flags come back by reference.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("mscoree.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    private static  extern bool StrongNameSignatureVerificationEx([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string wszFilePath, byte dwInFlags, ref byte pdwOutFlags);
    
    /// <summary>
    /// kernel32 call that reports whether a user-mode debugger is attached to this process.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    private static extern int IsDebuggerPresent();
    
    /// <summary>
    /// Private constructor, so the class is used only through its static members.
    /// </summary>
    private NativeMethods(){}
    
    public static bool IsDebuggerAttached()
    {
        // Compares the native result against 1 exactly.
        return (IsDebuggerPresent() == 1);
    }

    /// <summary>
    /// Returns the native result unchanged, with outFlags written by the native call.
    /// </summary>
    public static bool VerifyStrongName(string filePath, byte inFlags, ref byte outFlags)
    {
        return StrongNameSignatureVerificationEx(filePath, inFlags, ref outFlags);
    }
}
#endregion
