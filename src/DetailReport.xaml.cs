/*
 * Shows a project's bandwidth results in a window and exports them to PDF. SetInfo takes the main
 * ucContents panel, and getBWData copies its totals into this window's text blocks, adds one
 * DetailItemCameraListBoxItem per device list entry and loads the NVR picture. SavePDFFile reads
 * those same text blocks, list items and picture back out to build the PDF, so SetInfo must run
 * before any export. The save button writes the PDF to a chosen path, while the print button
 * writes it to a temporary file and hands it to the shell's printto verb. setFont picks a font by
 * language, and every PDF cell helper reads the fontpath it leaves behind.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Imaging;

namespace BWcalculator
{
    public partial class DetailReport : Window
    {
        /// <summary>
        /// Set in SetInfo to the source panel's camera list box.
        /// </summary>
        ListBox cameraListBox;
        /// <summary>
        /// The source panel. It is null until SetInfo runs, and getBWData dereferences it, so
        /// calling getBWData first throws NullReferenceException.
        /// </summary>
        ucContents contents;
        /// <summary>
        /// Font file path read by every PDF cell helper. SavePDFFile calls setFont first, and
        /// setFont replaces this initial folder value, so the PDF never uses it as it stands.
        /// </summary>
        string fontpath = @"C:\Windows\Fonts\";

        /* -----------상세리포트창 최소,최대,닫기 버튼 클릭 이벤트 호출 함수----------- */
        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// The maximize control is a check box. Checking it maximizes the window and unchecking it
        /// restores the normal size, so its state mirrors the window's.
        /// </summary>
        private void cbMax_Checked(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Maximized;
        }

        private void cbMax_Unchecked(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Normal;
        }
        /* ------------------------------------------------------------------------ */

        public DetailReport()
        {
            // InitializeComponent creates the named text blocks, so it must run before
            // LocalizeSetting writes to them.
            InitializeComponent();
            LocalizeSetting();
        }

        /// <summary>
        /// The print and save handlers are attached here, and the title bar text is localized with
        /// the same key as the report heading.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            btnPrint.Click += btnPrint_Click;
            btnScreenCapture.Click += btnScreenCapture_Click;
            this.Title = MultilingualOperation.GetTransText("Project Detailed Report");
        }
        /// <summary>
        /// Fills each caption with its translated text. The value fields next to them are filled
        /// later by getBWData.
        /// </summary>
        public void LocalizeSetting()
        {
            SelectNVRModel.Text = MultilingualOperation.GetTransText("Selected NVR");
            TotalNVRQty.Text = MultilingualOperation.GetTransText("Total NVR Quantity");
            TotalHDDQty.Text = MultilingualOperation.GetTransText("Total HDD Quantity");
            TotalStorage.Text = MultilingualOperation.GetTransText("Total Storage");
            RECduration.Text = MultilingualOperation.GetTransText("REC Duration");
            TotalBandwidth.Text = MultilingualOperation.GetTransText("Total Bandwidth");
            TotalCameraQty.Text = MultilingualOperation.GetTransText("Total Camera Qty");
            ProjectDetailedReport.Text = MultilingualOperation.GetTransText("Project Detailed Report");
            SystemManager.Text = MultilingualOperation.GetTransText("System Manager");
            MediaGateway.Text = MultilingualOperation.GetTransText("Media Gateway");
        }


        /* -----------DVR모델명에 따른 이미지 변경하는 함수----------- */
        private void ChangeDVRImage(string modelName)
        {
            // Loads IMAGE/<model>.png as a relative URI, so a model named X100 gives
            // IMAGE/X100.png. BeginInit and EndInit bracket the property so the image is created
            // once with its source set. getPngFromImageControl later re-encodes this BitmapImage
            // for the PDF, so imgDVR.Source must stay a BitmapImage.
            BitmapImage bitmapImg = new BitmapImage();
            bitmapImg.BeginInit();
            bitmapImg.UriSource = new Uri("IMAGE/" + modelName + ".png", UriKind.Relative);
            bitmapImg.EndInit();

            imgDVR.Source = bitmapImg;
        }
        /* -------------------------------------------------------------- */

        /* -----------상세리포트창 스크린캡쳐 하는 함수----------- */
        private static RenderTargetBitmap ConverterBitmapImage(FrameworkElement element)
        {
            // Paints the element through a VisualBrush into a rectangle at 0,0, so its content
            // lands at the bitmap's origin whatever its offset in the window.
            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            drawingContext.DrawRectangle(
                new VisualBrush(element),
                null,
                new Rect(new System.Windows.Point(0,0),new System.Windows.Point(element.ActualWidth,element.ActualHeight)));

            drawingContext.Close();

            // At 96 DPI one device-independent unit equals one pixel, so the bitmap takes the
            // element's layout size. Fractions are truncated: an ActualWidth of 812.6 gives 812
            // pixels. The element must already be laid out, since the size comes from ActualWidth
            // and ActualHeight.
            RenderTargetBitmap renderTargetbitmap = new RenderTargetBitmap(
                (int)element.ActualWidth, 
                (int)element.ActualHeight, 
                96d, 96d, PixelFormats.Pbgra32);
            renderTargetbitmap.Render(drawingVisual);

            return renderTargetbitmap;
        }

        /// <summary>
        /// Saves a JPEG of detailReportMainGrid, without the window around it, to filename.
        /// FileMode.Create overwrites any existing file.
        /// </summary>
        private void ScreenCapture(string filename)
        {
            RenderTargetBitmap bitmap = ConverterBitmapImage(this.detailReportMainGrid);
            BitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            FileStream fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write);
            encoder.Save(fileStream);
            fileStream.Close();
        }

        private void btnScreenCapture_Click(object sender, RoutedEventArgs e)
        {
            // This exports the PDF report, not an image. The dialog offers only the PDF filter and
            // opens in the shared Documents folder.
            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
            saveDialog.Filter = "PDF Documents (*.pdf)|*.pdf";
            saveDialog.FilterIndex = 1;
            saveDialog.RestoreDirectory = true;
            saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

            try
            {
                // ShowDialog returns a nullable bool, so comparing with true treats both false and
                // null as a cancel.
                if (saveDialog.ShowDialog() == true)
                {
                    SavePDFFile(saveDialog.FileName);
                    System.Windows.MessageBox.Show(MultilingualOperation.GetTransText("Success"));
                }
            }
            catch (Exception err)
            {
                // Errors from the dialog or from SavePDFFile land here, and the success message is
                // not shown for them. A partly written file may remain at the chosen path.
                System.Windows.MessageBox.Show(MultilingualOperation.GetTransText("File Open Error ") + err.Message);
                // File cannot be opened. It may not be accessible or exist.
            }
        }
        /* -------------------------------------------------------------- */

        /* -----------상세리포트창 화면출력 하는 함수----------- */
        // the print button is clicked
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Fixed file name in the program's startup folder, for example <startup>\~temp.pdf.
            // Writing it needs write access to that folder.
            string path = System.IO.Path.Combine(
                System.Windows.Forms.Application.StartupPath, @"~temp.pdf");

            // The PDF is written before the print dialog opens. It is removed only on Cancel;
            // otherwise it stays in the startup folder and the next print overwrites it. An error
            // while writing it is shown, and nothing is printed.
            try
            {
                SavePDFFile(path);
            }
            catch (Exception err)
            {
                System.Windows.MessageBox.Show(MultilingualOperation.GetTransText("File Open Error ") + err.Message);
                return;
            }

            // The Windows Forms dialog supplies PrinterSettings.PrinterName, the string passed to
            // the shell below.
            System.Windows.Forms.PrintDialog PD = new System.Windows.Forms.PrintDialog();
            try
            {
                System.Windows.Forms.DialogResult DR = PD.ShowDialog();
                if (DR == System.Windows.Forms.DialogResult.OK)
                {
                    using Process p = new Process();
                    p.StartInfo.CreateNoWindow = true;
                    // The "printto" verb hands the file to whichever program the shell has
                    // registered for PDF, with the chosen printer name, quoted, as its argument.
                    p.StartInfo.Verb = "printto";
                    p.StartInfo.Arguments = "\"" + PD.PrinterSettings.PrinterName + "\"";
                    p.StartInfo.FileName = path;
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    p.Start();
                    // Waits on the UI thread for at most 12000 ms (12 seconds), then returns
                    // whether or not the handler has finished. Disposing the Process object at the
                    // end of the block does not end that process.
                    p.WaitForExit(12000);
                }
                else if (DR == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Only Cancel removes the file. Any result other than OK or Cancel also leaves
                    // it in place.
                    File.Delete(path);
                }
            }
            finally
            {
                if (PD != null)
                    PD.Dispose();
            }
        }


        // the print action
        private void docToPrint_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws tempScreenshot.jpg, read from the current working directory, at offset 40,259.
            // It is sized to the grid's current layout width and height, and the file is loaded
            // again on each page.
            System.Drawing.Image image = System.Drawing.Image.FromFile("tempScreenshot.jpg");
            e.Graphics.DrawImage(image, 40, 259, (int)this.detailReportMainGrid.ActualWidth, (int)this.detailReportMainGrid.ActualHeight);
        }
        /* -------------------------------------------------------------- */

        /* -----------상세리포트창에 정보입력----------- */
        public void getBWData()
        {

            // Entries whose ListIndex is 0 are skipped. Every other device becomes one row item
            // built with this window's resources. Rows are appended without clearing, so a second
            // call lists each device again.
            foreach(BandwidthDBManager data in contents.ListInstance.GetDeviceList())
            {
                if(data.ListIndex != 0)
                {
                    DetailItemCameraListBoxItem clistBox = new DetailItemCameraListBoxItem(this.Resources);
                    clistBox.SettingValue(data);
                    DetailListBox.Items.Add(clistBox);

                }
            }
            // The values are copied as display text from the panel's controls, so the report keeps
            // whatever formatting those controls show. The NVR quantity comes from the panel's
            // txtTotalHDDQty, and the HDD quantity from its txtEsataNUM.
            txtProjectName.Text = contents.Tag as string;
            txtTotalCamQty.Text = contents.totalNum.Text;
            txtTotalBandwidth.Text = contents.totalBW.Text;
            txtTotalNVRQty.Text = contents.txtTotalHDDQty.Text;
            txtTotalHDDQty.Text = contents.txtEsataNUM.Text;
            txtSelectNVRModel.Text = contents.comboBoxNVRmodel.SelectedItem as string;
            // RaidTypeComboBox must have a selected item, or ToString throws. When that item's
            // text equals this literal, NA is shown in its place.
            if (contents.RaidTypeComboBox.SelectedItem.ToString() == "사용안함")
                this.txtRAIDType.Text = MultilingualOperation.GetTransText("NA");
            else
                this.txtRAIDType.Text = contents.RaidTypeComboBox.SelectedItem.ToString();
            txtTotalStorage.Text = contents.totalStorage.Text;
            // The spin control's number gets a fixed English suffix, so 30 becomes "30 days".
            txtTotalRecordDur.Text = contents.recDurSpinControl.numValue.ToString() + " days";
            txtSystemManager.Text = contents.txtSM.Text;
            txtMediaGateway.Text = contents.txtMG.Text;
            /////// DVR에 맞는 이미지 
            ChangeDVRImage(contents.comboBoxNVRmodel.SelectedItem as string);
        }

        /// <summary>
        /// Entry point after construction: it stores the panel and then fills the window. It must
        /// be called before either export button is used, because SavePDFFile reads the filled
        /// fields and imgDVR.Source.
        /// </summary>
        public void SetInfo(ucContents contents)
        {
            this.contents = contents;
            cameraListBox = contents.cameraInfoListBox;
            getBWData();
        }
        /* --------------------------------------------------------------- */

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by holding the left button on it. It is only
            // valid while that button is down, which this event ensures.
            this.DragMove();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closes the report window.
            this.Close();
        }

        // Format specification cells. 

        private PdfPCell PDF_Display_BarSpec(string strText, int Colspan, int Rowspan, BaseColor color)
        {
            // Caption cell with 9-point text from the font at fontpath, centred both ways on the
            // given background. Colspan and Rowspan let it cover several grid slots; the camera
            // model cell uses a rowspan of 6.
            BaseFont bfKorean = BaseFont.CreateFont(fontpath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            iTextSharp.text.Font ft = new iTextSharp.text.Font(bfKorean, 9);
            PdfPCell doc = new PdfPCell(new iTextSharp.text.Paragraph(new Chunk(strText, ft)));
            doc.Colspan = Colspan;
            doc.Rowspan = Rowspan;
            doc.BackgroundColor = color;
            doc.VerticalAlignment = Element.ALIGN_MIDDLE;
            doc.HorizontalAlignment = Element.ALIGN_CENTER;
            return doc;
        }
        private PdfPCell PDF_Display_LeftSpec(string strText, int Colspan, int Rowspan)
        {
            // Value cell: the same as the caption cell but with 8-point text on white.
            BaseFont bfKorean = BaseFont.CreateFont(fontpath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            iTextSharp.text.Font ft = new iTextSharp.text.Font(bfKorean, 8);
            PdfPCell doc = new PdfPCell(new iTextSharp.text.Paragraph(new Chunk(strText, ft)));
            doc.Colspan = Colspan;
            doc.Rowspan = Rowspan;
            doc.BackgroundColor = BaseColor.WHITE;
            doc.VerticalAlignment = Element.ALIGN_MIDDLE;
            doc.HorizontalAlignment = Element.ALIGN_CENTER;
            return doc;
        }
        private PdfPCell PDF_Display_RightSpec(string strText)
        {
            // Four leading spaces give the text an indent, since this cell keeps the default left
            // alignment and spans one column and one row.
            strText = "    " + strText;

            BaseFont bfKorean = BaseFont.CreateFont(fontpath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            iTextSharp.text.Font ft = new iTextSharp.text.Font(bfKorean, 8);
            PdfPCell doc = new PdfPCell(new iTextSharp.text.Paragraph(new Chunk(strText, ft)));
            doc.VerticalAlignment = Element.ALIGN_MIDDLE;
            return doc;
        }

        // language option

        private void setFont()
        {
            string fontname = null;
            // The folder is rebuilt from the startup path on every call, so repeated calls replace
            // fontpath rather than extend it.
            fontpath = System.IO.Path.Combine(
               System.Windows.Forms.Application.StartupPath,
               @"Fonts\");
            // English uses arial.ttf, Japanese uses meiryo.ttc, and any other language uses
            // gulim.ttc. For the .ttc collections, the ", 1" suffix makes iTextSharp use the font
            // at index 1 inside the file. The files must be in the Fonts folder beside the
            // executable, or BaseFont.CreateFont throws.
            if (MultilingualOperation.Language == "English")
            {
                fontname = "arial";
                fontpath += fontname + ".ttf";
            }
            else if (MultilingualOperation.Language == "Japanese")
            {
                fontname = "meiryo";
                fontpath += fontname + ".ttc, 1";
            }
            else
            {
                fontname = "gulim";
                fontpath += fontname + ".ttc, 1";
            }
        }

        /// <summary>
        /// Re-encodes the image as PNG bytes for iTextSharp. GetBuffer returns the stream's whole
        /// internal array, whose length is its capacity and may exceed the bytes written.
        /// </summary>
        public byte[] getPngFromImageControl(System.Windows.Media.Imaging.BitmapImage imageC)
        {
            MemoryStream memStream = new MemoryStream();
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(imageC));
            encoder.Save(memStream);
            return memStream.GetBuffer();
        }

        /* 상세리포트 PDF파일 저장하는 함수*/
        private void SavePDFFile(string fileName)
        {
            // setFont must run first, because the cell helpers and the title font below all read
            // fontpath.
            setFont();

            iTextSharp.text.Document document = new iTextSharp.text.Document();
            document.SetPageSize(iTextSharp.text.PageSize.A4);
            // A4 page with no left or right margin and 20 points at top and bottom.
            document.SetMargins(0f, 0f, 20, 20);
            // PdfWriter takes the FileStream and closes it when document.Close runs; on an error
            // before that, the stream is closed when this method is left.
            using FileStream stream = new FileStream(fileName, FileMode.Create);
            iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
            document.Open();

            // Single-column table: the first row is the title and the second row is the NVR
            // picture.
            PdfPTable table = new PdfPTable(1);

            BaseFont bfKorean = BaseFont.CreateFont(fontpath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            iTextSharp.text.Font ft = new iTextSharp.text.Font(bfKorean, 15);

            PdfPCell textCell = new PdfPCell(new iTextSharp.text.Paragraph(new Chunk("[Quavilor Velnelor] Bandwidth Calculator - Result", ft)));
            textCell.HorizontalAlignment = Element.ALIGN_CENTER;

            /* 가운데 먹이고, Table Border Color를 White로 해서 보이지 않게 함 */
            textCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            textCell.BorderColor = BaseColor.WHITE;
            // Every side but the bottom is drawn, and the white colour hides those sides on the
            // page.
            textCell.Border = iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER;

            table.AddCell(textCell);

            // imgDVR.Source must be a BitmapImage, as ChangeDVRImage sets it. Any other source
            // type becomes null here.
            byte[] dvrImg = getPngFromImageControl(this.imgDVR.Source as System.Windows.Media.Imaging.BitmapImage);
            iTextSharp.text.Image imgItext = iTextSharp.text.Image.GetInstance(dvrImg);
            imgItext.Alignment = Element.ALIGN_TOP;
            // Forced to 80 by 80 points, whatever the picture's proportions.
            imgItext.ScaleAbsolute(80, 80);

            PdfPCell imgCell = new PdfPCell();
            imgCell.AddElement(imgItext);
            imgCell.HorizontalAlignment = Element.ALIGN_CENTER;
            imgCell.VerticalAlignment = Element.ALIGN_MIDDLE;

            imgCell.BorderColor = BaseColor.WHITE;
            imgCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            table.AddCell(imgCell);

            document.Add(table);

            /* Project Status Summary */
            PdfPTable statusTable = new PdfPTable(4);
            statusTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Selected NVR"), 2, 1, BaseColor.GRAY));
            statusTable.AddCell(PDF_Display_LeftSpec(this.txtSelectNVRModel.Text, 2, 1));

            statusTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Total NVR Quantity"), 1, 1, BaseColor.GRAY));
            statusTable.AddCell(PDF_Display_LeftSpec(this.txtTotalNVRQty.Text, 1, 1));
            statusTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Total Storage"), 1, 1, BaseColor.GRAY));
            statusTable.AddCell(PDF_Display_LeftSpec(this.txtTotalStorage.Text, 1, 1));

            statusTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Total HDD Quantity"), 1, 1, BaseColor.GRAY));
            statusTable.AddCell(PDF_Display_LeftSpec(this.txtTotalHDDQty.Text, 1, 1));
            statusTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("REC Duration"), 1, 1, BaseColor.GRAY));
            statusTable.AddCell(PDF_Display_LeftSpec(this.txtTotalRecordDur.Text, 1, 1));

            statusTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Total Camera Qty"), 1, 1, BaseColor.GRAY));
            statusTable.AddCell(PDF_Display_LeftSpec(this.txtTotalCamQty.Text, 1, 1));
            statusTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Total Bandwidth"), 1, 1, BaseColor.GRAY));
            statusTable.AddCell(PDF_Display_LeftSpec(this.txtTotalBandwidth.Text, 1, 1));

            statusTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("System Manager"), 1, 1, BaseColor.GRAY));
            statusTable.AddCell(PDF_Display_LeftSpec(this.txtSystemManager.Text, 1, 1));
            statusTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Media Gateway"), 1, 1, BaseColor.GRAY));
            statusTable.AddCell(PDF_Display_LeftSpec(this.txtMediaGateway.Text, 1, 1));

            document.Add(statusTable);

            /* Space between first and second tables */
            PdfPTable spaceTable = new PdfPTable(1);
            PdfPCell SpaceCell = new PdfPCell();
            SpaceCell.MinimumHeight = 25;

            SpaceCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            spaceTable.AddCell(SpaceCell);
            document.Add(spaceTable);

            // Builds one 10-column table per camera item. The model cell spans 1 column and 6
            // rows, so each of those 6 rows must fill the other 9 columns. In the first caption
            // row, six single captions plus Event Frequency (2) plus Scene Activity (1) make 9.
            // Every row below keeps that sum, so adding or widening a cell means narrowing
            // another.
            foreach (DetailItemCameraListBoxItem data in this.DetailListBox.Items)
            {
                PdfPTable singleTable = new PdfPTable(10);
                singleTable.AddCell(PDF_Display_BarSpec(data.txtCameraModel.Text, 1, 6, BaseColor.GRAY));

                /* 각 카메라 1열 정보 */
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Quantity"), 1, 1, BaseColor.GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Live"), 1, 1, BaseColor.GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("REC"), 1, 1, BaseColor.GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("N/W Transfering"), 1, 1, BaseColor.GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Total Bandwidth"), 1, 1, BaseColor.GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Storage"), 1, 1, BaseColor.GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Event Frequency"), 2, 1, BaseColor.GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Scene Activity"), 1, 1, BaseColor.GRAY));

                /* 각 카메라 2열 정보 */
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtCamQty.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtLiveBW.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtRecordingBW.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtNWBW.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtTotalBW.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtStorage.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtEventPercent.Text, 2, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtVideoComplex.Text, 1, 1));


                /* 각 카메라 3열 정보 */
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Streaming Purpose"), 2, 1, BaseColor.LIGHT_GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Video Codec"), 1, 1, BaseColor.LIGHT_GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Resolution"), 1, 1, BaseColor.LIGHT_GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Bitrate control"), 1, 1, BaseColor.LIGHT_GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Framerate"), 1, 1, BaseColor.LIGHT_GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Compression"), 2, 1, BaseColor.LIGHT_GRAY));
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Bitrate"), 1, 1, BaseColor.LIGHT_GRAY));


                /* Streaming 1열 정보 */
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Streaming") + "01", 1, 1, BaseColor.LIGHT_GRAY));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectStrm01.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtCodecStrm01.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectResolutionStrm01.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectBitrateStrm01.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectFrameStrm01.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectVideoComplexStrm01.Text, 2, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtBitrateValue01.Text, 1, 1));


                /* Streaming 2열 정보 */
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Streaming") + "02", 1, 1, BaseColor.LIGHT_GRAY));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectStrm02.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtCodecStrm02.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectResolutionStrm02.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectBitrateStrm02.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectFrameStrm02.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectVideoComplexStrm02.Text, 2, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtBitrateValue02.Text, 1, 1));


                /* Streaming 3열 정보 */
                singleTable.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Streaming") + "03", 1, 1, BaseColor.LIGHT_GRAY));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectStrm03.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtCodecStrm03.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectResolutionStrm03.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectBitrateStrm03.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectFrameStrm03.Text, 1, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtSelectVideoComplexStrm03.Text, 2, 1));
                singleTable.AddCell(PDF_Display_LeftSpec(data.txtBitrateValue03.Text, 1, 1));

                document.Add(singleTable);
            }
            // If any earlier step throws, this line is not reached and the file left at fileName
            // is incomplete.
            document.Close();
        }
    }
}
