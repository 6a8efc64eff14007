/*
 * Main window of a photo-preparation tool, keeping its settings in a PhotoPrepareOptions object
 * that lasts between runs. The constructor loads those options, copies the frame size, units, DPI
 * and resize/crop flags into pictureData's image settings, and sets the destination-folder and
 * JPEG controls from them. The closing handler reverses that copy and saves the options, so what
 * the user chose is restored on the next start. When the destination is set to follow the source
 * folder, the separate destination controls are disabled. A path passed from the command line is
 * added to the image list at startup.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Misc;
using Stimulsoft.Controls;

namespace PhotoPrepare;

public partial class Form1 : Form {
    /// <summary>
    /// Rich edit message identifiers are built as offsets from the Win32 WM_USER base of 0x0400, so
    /// EM_FORMATRANGE is 0x0400 + 57 = 0x0439 and EM_SETEVENTMASK is 0x0400 + 69 = 0x0445.
    /// </summary>
    const int WM_USER = 0x0400;
    const int EM_FORMATRANGE = WM_USER + 57;
    const int EM_GETEVENTMASK = WM_USER + 59;
    const int EM_REQUESTRESIZE = WM_USER + 65;
    const int EM_SETEVENTMASK = WM_USER + 69;
    /// <summary>
    /// This is the event-mask bit that turns on request-resize notifications from a rich edit
    /// control.
    /// </summary>
    const int ENM_REQUESTRESIZE = 0x00040000;
    /// <summary>
    /// The constructor fills this from LoadOptions, and Form1_Closing writes the current state back
    /// before SaveOptions, so it carries settings from one run to the next.
    /// </summary>
    PhotoPrepareOptions curOptions;
    /// <summary>
    /// This overload takes lParam as nint, so a pointer-sized value such as a structure address can
    /// be passed on 64-bit processes.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    static extern int SendMessage(nint hWnd, int msg, int wParam, nint lParam);

    /// <summary>
    /// This binds to the ANSI entry point and takes lParam as a 32-bit int, for messages whose
    /// lParam is a plain number.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessageA")]
    static extern int SendMessageA(nint hWnd, int msg, int wParam, int lParam);



    /// <summary>
    /// Index of the current text block, reset to 0 in the constructor before the text info is
    /// shown.
    /// </summary>
    int pictureTxtBlockIndex;
    private StiToolBar stiToolBar1;
    private StiTabControl stiTabControl1;
    private StiTabPage stiTabPage1;
    private StiTabPage stiTabPage2;
    private ListView listViewFiles;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private Label label1;
    private StiGroupLine stiGroupLine1;
    private StiGroupLine stiGroupLine2;
    private StiButtonEdit stiButtonEditDest;
    private CheckBox checkBoxDestAsSource;
    private StiButton stiButtonSelFormat;
    private StiGroupLine stiGroupLine3;
    private StiGroupLine stiGroupLine4;
    private StiButton stiButtonProcess;
    private StiButton stiButtonProcessAll;
    private StiToolButton stiToolButtonOpen;
    private StiToolButton stiToolButtonSelFormat;
    private StiToolButton stiToolButton6;
    private StiToolButton stiToolButtonOptions;
    private StiToolButton stiToolButton1;
    private StiToolButton stiToolButtonAbout;
    private StiTabPage stiTabPage3;
    private StiTabPage stiTabPage4;
    private Splitter splitter1;
    private Panel panelImage;
    private Panel panelPct;
    private CheckBox checkBoxAutoPlace;
    private TextBox textBoxPhotoTxt;
    private ToolTip toolTip;
    private StiToolButton stiToolButtonOpenFolder;
    private StiToolButton stiToolButton2;
    private StiToolButton stiToolButtonGenerate;
    private StiToolButton stiToolButtonTextLT;
    private StiToolButton stiToolButtonTextTC;
    private StiToolButton stiToolButtonTextTR;
    private StiToolButton stiToolButtonTextBL;
    private StiToolButton stiToolButtonTextBC;
    private StiToolButton stiToolButtonTextBR;
    private StiToolButton stiToolButtonCD;
    private StiToolButton stiToolButtonRotate;
    /// <summary>
    /// Set from the saved options at startup and written back on closing, so the chosen JPEG
    /// compression persists.
    /// </summary>
    int jpegCompressionLevel;
    TextBox textBoxImgSize;
    PictureOut pictureData;
    StiToolButton stiToolButtonAddImg;
    StiToolButton stiToolButtonBlockAdd;
    StiToolButton stiToolButtonBlockDel;
    Label label2;
    Label label4;
    Label label5;
    Label label3;
    StiToolButton stiToolTxtNextBlock;
    StiToolButton stiToolTxtPrevBlock;
    StiGroupBox stiGroupBoxText;
    StiToolButton stiToolButtonSizeIncr;
    StiToolButton stiToolButtonSizeDecr;
    StiColorBox stiColorBoxText;
    StiTextBox stiTextBoxMgY;
    StiTextBox stiTextBoxMgX;
    Label label7;
    Label label8;
    Label label9;
    StiToolButton stiToolButtonMgYDecr;
    StiToolButton stiToolButtonMgYIncr;
    StiToolButton stiToolButtonMgXDecr;
    StiToolButton stiToolButtonMgXIncr;
    ListView listViewExif;
    ColumnHeader columnHeaderExifField;
    ColumnHeader columnHeaderExifData;
    Label labelTxtSizeMode;
    Label labelTxtMarginSizeModeY;
    Label labelTxtMarginSizeModeX;
    StiTextBox stiTextSize;
    StiFontBox stiFontText;
    StiCheckBox stiCheckBoxFItalic;
    StiCheckBox stiCheckBoxFBold;
    StiCheckBox stiCheckBoxStriked;
    StiCheckBox stiCheckBoxUnderline;
    Label labelLogo;
    StiButton stiButtonOpenLogo;
    StiTextBox stiLogoFName;
    StiGroupBox stiGroupBox1;
    Label label12;
    Label label15;
    Label label16;
    Label label17;
    Label label18;
    StiColorBox stiColorLogo;
    PictureBox pictureBoxLogo;
    Label label19;
    StiTextBox stiTextBoxLogoMgY;
    StiTextBox stiTextBoxLogoMgX;
    StiRadioButton stiRadioLogoPosBL;
    StiRadioButton stiRadioLogoPosTL;
    StiRadioButton stiRadioLogoPosBR;
    StiRadioButton stiRadioLogoPosBC;
    StiRadioButton stiRadioLogoPosTR;
    StiRadioButton stiRadioLogoPosTC;
    Label label20;
    TrackBar trackBarLogoTransparency;
    Label label21;
    StiTextBox stiTextLogoOutSize;
    StiToolButton stiToolLogoOutSizeIncr;
    StiToolButton stiToolLogoOutSizeDecr;
    StiToolButton stiToolButtonLogoMgYDecr;
    StiToolButton stiToolButtonLogoMgYIncr;
    StiToolButton stiToolButtonLogoMgXDecr;
    StiToolButton stiToolButtonLogoMgXIncr;
    StiButton stiButtonHideLogo;
    StiGroupBox stiGroupBoxAdjustment;
    Label label24;
    StiTextBox stiTextBoxRotation;
    TrackBar trackBarRotation;
    Label labelRotateAngle;
    StiButton stiButtonAdjustReset;
    StiCheckBox stiCheckBoxAdjustFlipH;
    StiCheckBox stiCheckBoxAdjustFlipV;
    StiGroupLine stiGroupLine5;
    StiGroupLine stiGroupLine6;
    StiGroupLine stiGroupLine7;
    Label label26;
    StiGroupLine stiGroupLine8;
    StiCheckBox stiCheckBoxGrayscale;
    TrackBar trackBarBrightness;
    Label label23;
    TrackBar trackBarContrast;
    StiTextBox stiTextBox1;
    StiTextBox stiTextBoxBrightness;
    StiTextBox stiTextBoxContrast;
    StiToolButton stiToolButtonRemImg;
    Misc.CDescriptIon fileDescription;
    Label labelLogoSizeMode;
    Label labelLogoMarginSizeModeY;
    Label labelLogoMarginSizeModeX;
    OpenFileDialog openImgDialog;
    OpenFileDialog openLogoFile;
    Label label6;
    StiGroupBox stiGroupBox2;
    StiCheckBox stiCheckBoxFixFrame;
    StiTabPage stiTabPage5;
    Label label10;
    StiGroupBox stiGroupBox3;
    StiButton stiButtonFrAlignHor;
    StiButton stiButtonFrAlignVer;
    StiGroupLine stiGroupLine9;
    StiGroupLine stiGroupLine10;
    StiButton stiButtonFrLeft;
    StiButton stiButtonFrTop;
    StiButton stiButtonFrRight;
    StiButton stiButtonFrBottom;
    StiColorBox stiColorBoxImgBack;
    private IContainer components;

    /// <summary>
    /// sCmdPath must not be null, because its Length is read below; an empty string means no image
    /// is added at startup.
    /// </summary>
    public Form1(string sCmdPath) {
        // The controls and pictureData are touched on the lines that follow, so the designer setup
        // has to run first.
        InitializeComponent();
        curOptions= new PhotoPrepareOptions();
        // Options are read here, before any value is copied out of them, so the copies below see
        // saved values and not defaults.
        curOptions.LoadOptions();
        // The image settings are filled before GetOutFormat and OutSizingInfo run, because those
        // report on these values.
        pictureData.imageData.imgData.frameOrigSize = curOptions.fSelFormat;
        pictureData.imageData.imgData.imgGUnit = curOptions.nSelFormatUnits;
        pictureData.imageData.imgData.imgDPI = curOptions.fDPI;
        pictureData.imageData.imgData.bNoResize = curOptions.bNoResize;
        pictureData.imageData.imgData.bOnlyCrop = curOptions.bOnlyCrop;
        
            stiButtonEditDest.Text = curOptions.sDestFolder;
            checkBoxDestAsSource.Checked = curOptions.bDestFolderAsSource;
            checkBoxAutoPlace.Checked = curOptions.bAutoPlaceInSubfolders;
            stiCheckBoxFixFrame.Checked = curOptions.bFixFrame;
            jpegCompressionLevel = curOptions.jpegCompression;
            // If the destination is the source folder, the separate destination path, the
            // auto-placement in subfolders and the CD button have no effect, so all three are
            // disabled together.
            stiButtonEditDest.Enabled = !checkBoxDestAsSource.Checked;
            checkBoxAutoPlace.Enabled = !checkBoxDestAsSource.Checked;
            stiToolButtonCD.Enabled = !checkBoxDestAsSource.Checked;
            // The default logo size is 20% of the frame height; for a frame 15 units high that is
            // 0.2 × 15 = 3, shown as "3".
            float logoSize = (0.2f * pictureData.imageData.imgData.frameOrigSize.Height);
            stiTextLogoOutSize.Text = logoSize.ToString();

            pictureTxtBlockIndex = 0;
            fileDescription = new CDescriptIon();
            textBoxImgSize.Text = pictureData.imageData.GetOutFormat();
            OutSizingInfo();
            OutTextInfo();

            // Only a non-empty path is added, and -1 is passed as the position argument.
            if (sCmdPath.Length > 0) {
                addImageToList(sCmdPath,-1);
            }
        }


        /// <summary>
        /// This mirrors the constructor: the frame, DPI and resize/crop values come from
        /// pictureData rather than from the controls, and SaveOptions runs last so that every field
        /// is updated before it is written.
        /// </summary>
        private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
        curOptions.fSelFormat = pictureData.imageData.imgData.frameOrigSize;
        curOptions.nSelFormatUnits=pictureData.imageData.imgData.imgGUnit;
        curOptions.fDPI = pictureData.imageData.imgData.imgDPI;
        curOptions.sDestFolder = stiButtonEditDest.Text;
            curOptions.bDestFolderAsSource = checkBoxDestAsSource.Checked;
            curOptions.bAutoPlaceInSubfolders = checkBoxAutoPlace.Checked;
            curOptions.bFixFrame = stiCheckBoxFixFrame.Checked;
            curOptions.jpegCompression = jpegCompressionLevel;
        curOptions.bNoResize = pictureData.imageData.imgData.bNoResize;
        curOptions.bOnlyCrop = pictureData.imageData.imgData.bOnlyCrop;
        curOptions.SaveOptions();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The components container is disposed only on an explicit dispose (disposing true)
            // and only if it exists; the base class is always called so the form's own handle is
            // released.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
