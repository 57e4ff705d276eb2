/// PCrecommendation.xaml에 대한 상호 작용 논리
/// Code Behind 
/// Displays network and recommended server specs for SSM / NET-i ware / SSM-RS
/// PDF and JPEG output functions 

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.IO;
using System.Diagnostics;

namespace BWcalculator
{
    public partial class PCrecommendation : Window
    {
        public double nBWperClient = 0.0;
        public double nNumCam = 0.0;
        /// <summary>
        /// Holds only the Fonts folder until setFont appends the font file name; every
        /// BaseFont.CreateFont call in the PDF helpers reads it, so setFont has to run before any
        /// of them.
        /// </summary>
        private String fontpath = @"C:\Windows\Fonts\";

        /// <summary>
        /// The three Output methods only fill the spec text boxes and LocalizeSetting only sets
        /// captions, so these calls touch separate controls and their order does not matter.
        /// </summary>
        public PCrecommendation()
        {
            InitializeComponent();

            OutputNet_i_ware();
            Output_SSM();
            Output_SSM_RS();
            LocalizeSetting();
        }

        public void LocalizeSetting()
        {
            // Product names such as NET-i ware and SSM-RS10/20 are kept literal and placed in
            // front of the translated caption, so only the generic words change with the language.
            PCRECOMMENDATION.Text = MultilingualOperation.GetTransText("PC RECOMMENDATION");
            PCRecommendation.Text = "NET-i ware " + MultilingualOperation.GetTransText("PC Recommendation");
            SSMRS_PCRecommendation.Text = "SSM-RS10/20 " + MultilingualOperation.GetTransText("PC Recommendation");
            NetiviewerPCRecommandation.Text = "SSM " + MultilingualOperation.GetTransText("PC Recommendation");
            NetworkAdapter.Text = MultilingualOperation.GetTransText("Network Adapter");
            SSMRS_NetworkAdapter.Text = MultilingualOperation.GetTransText("Network Adapter");
            NetworkAdapter2.Text = MultilingualOperation.GetTransText("Network Adapter");
            btnPrint.Content = MultilingualOperation.GetTransText("Print");
            btnScreenCapture.Content = MultilingualOperation.GetTransText("Save PDF");
        }

        /// <summary>
        /// Paints the element through a VisualBrush onto a rectangle of its laid-out size, then
        /// renders that at 96 DPI, which gives one pixel per device-independent unit. The int casts
        /// truncate, so an 800.6 × 450.9 element becomes an 800 × 450 bitmap. Before the first
        /// layout pass ActualWidth and ActualHeight are 0.
        /// </summary>
        private static RenderTargetBitmap ConverterBitmapImage(FrameworkElement element)
        {
            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            drawingContext.DrawRectangle(new VisualBrush(element), null, new Rect(new System.Windows.Point(0, 0), new System.Windows.Point(element.ActualWidth, element.ActualHeight)));
            drawingContext.Close();
            RenderTargetBitmap bmp = new RenderTargetBitmap((int)element.ActualWidth, (int)element.ActualHeight,
                                                            96, 96, PixelFormats.Pbgra32);
            bmp.Render(drawingVisual);

            return bmp;
        }

        /// <summary>
        /// Writes pcRecomGrid as a JPEG; FileMode.Create replaces any file that already has the
        /// given name.
        /// </summary>
        private void ScreenCapture(string filename)
        {
            RenderTargetBitmap bitmap = ConverterBitmapImage(pcRecomGrid);

            BitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));

            FileStream fs = new FileStream(filename, FileMode.Create,
                           FileAccess.Write);
            encoder.Save(fs);
            fs.Close();
        }

        private void btnScreenCapture_Click(object sender, RoutedEventArgs e)
        {
            // Puts fontpath back to the bare folder; SavePDFFile calls setFont, which resets it
            // again and appends the font file.
            fontpath = @"C:\Windows\Fonts\";
            Microsoft.Win32.SaveFileDialog saveFileDlg = new Microsoft.Win32.SaveFileDialog();
            saveFileDlg.Filter = "PDF Documents (*.pdf)|*.pdf";
            saveFileDlg.FilterIndex = 1;
            saveFileDlg.RestoreDirectory = true;
            saveFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

            try
            {
                // ShowDialog returns a nullable bool, so comparing with true treats both cancel
                // (false) and null as "don't save".
                if (saveFileDlg.ShowDialog() == true)
                {
                    SavePDFFile(saveFileDlg.FileName);
                    System.Windows.MessageBox.Show(MultilingualOperation.GetTransText("Success"));

                }
            }
            catch (Exception ex)
            {
                // Any exception from SavePDFFile, such as a locked target file or a missing font,
                // ends up here and is shown with the translated prefix.
                System.Windows.MessageBox.Show(MultilingualOperation.GetTransText("File Open Error : ") + ex.Message);
              
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The export always goes to one fixed file in the startup folder, so each print
            // replaces the previous one.
            String temp_path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath + "\\~tempPCRecommendation.pdf");
            // An error in this export is shown before any dialog, and nothing is printed.
            try
            {
                SavePDFFile(temp_path);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MultilingualOperation.GetTransText("File Open Error : ") + ex.Message);
                return;
            }

            System.Windows.Forms.PrintDialog dlg = new System.Windows.Forms.PrintDialog();
            try
            {
                System.Windows.Forms.DialogResult userResult = dlg.ShowDialog();

                if (userResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Printing goes through the shell "printto" verb of whatever program is
                    // registered for .pdf, with the chosen printer name, quoted, as its argument.
                    using Process p = new Process();
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.Verb = "printto";
                    // The quotes keep a printer name that contains spaces together as a single
                    // argument.
                    p.StartInfo.Arguments = "\"" + dlg.PrinterSettings.PrinterName + "\"";
                    p.StartInfo.FileName = temp_path;
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    p.Start();
                    // Waits at most 12000 ms (12 s) for the print handler and then returns whether
                    // it has finished or not.
                    p.WaitForExit(12000);
                }
                else if (userResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // The temporary PDF is deleted only on Cancel; after printing it stays in
                    // place until the next export replaces it.
                    File.Delete(temp_path);
                    return;
                }                
            }
            finally
            {
                if (dlg != null)
                {
                    dlg.Dispose();
                }
            }
        }

        private void docToPrint_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left mouse button held down, which is true inside a
            // MouseLeftButtonDown handler, and lets the user move the window by this border.
            DragMove();

        }

        // 네트워크별 권장 사양을 출력하는 함수 
        // Common(SSM/NET-i ware/SSM-RS)
        public void SetInfo()
        {
            btnPrint.Click += new RoutedEventHandler(btnPrint_Click);
            btnScreenCapture.Click += new RoutedEventHandler(btnScreenCapture_Click);

            // Rewrites the spec text boxes with the same fixed strings the constructor set.
            OutputNet_i_ware();
            Output_SSM();
            Output_SSM_RS();
        }

        /// <summary>
        /// SavePDFFile reads these text boxes back, so any change to these strings also changes the
        /// exported PDF.
        /// </summary>
        private void OutputNet_i_ware()
        {
            //CPU / DRAM / OS / HDD / Network Adapter
            txtCPU.Text = "Intel Core i7 (Sandy bridge) above";
            txtDRAM.Text = "4 GB";
            txtOS.Text = "Windows Server 2003 SP2, Windows 2008 Server 2008";
            txtHDD.Text = "256MB, 2HDDs (SATA2) above";
            txtNetwork.Text = "1000Mbit NIC";
        }

        private void Output_SSM()
        {
            txtCPU1.Text = "Intel i7 (Sandy bridge) higher";
            txtDRAM1.Text = "4 GB higher";
            txtOS1.Text = "Windows 7 (32bit, 64bit), windows 8 (32bit, 64bit)";
            txtHDD1.Text = "1GB, DirectX8.1 higher, \nDisyplay resolution : 1280x1024 higher, OpneGL compatible 20GB HDD higher(Needed 10GB higher HDD disk space to save log data)";
            txtNetwork1.Text = "1000Mbit NIC";
        }

        private void Output_SSM_RS()
        {
            SSMRS_CPU.Text = "Intel Core i7 Sandy bridge";
            SSMRS_DRAM.Text = "8 GB";
            SSMRS_OS.Text = "Windows Server 2008 R2, Windows Server 2012, Windows 7 32/64bit, Windows 8 32/64bit";
            SSMRS_HDD.Text = "256MB, 4DDs (SATA ∥ 7200rpm 64MB) above";
            SSMRS_Network.Text = "1000Mbit NIC";
        }   
        
        /// <summary>
        /// Builds a header-style cell: a 9 pt font, the given background colour, and text centred
        /// both ways; Colspan and Rowspan say how many of the table's columns and rows it covers.
        /// </summary>
        private iTextSharp.text.pdf.PdfPCell PDF_Display_BarSpec(string strText, int Colspan, int Rowspan, iTextSharp.text.BaseColor color)
        {
            // Identity-H encoding with embedding set to true stores the needed glyphs in the PDF,
            // so non-Latin translated text still shows on machines that lack the font.
            iTextSharp.text.pdf.BaseFont baseFont = iTextSharp.text.pdf.BaseFont.CreateFont(fontpath, "Identity-H", true);

            iTextSharp.text.Font cellFont = new iTextSharp.text.Font(baseFont, 9);

            iTextSharp.text.pdf.PdfPCell pdfpcell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(new
                        iTextSharp.text.Chunk(strText, cellFont)));
            pdfpcell.Colspan = Colspan;
            pdfpcell.Rowspan = Rowspan;
            pdfpcell.BackgroundColor = color;
            pdfpcell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            pdfpcell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;

            return pdfpcell;
        }

        /// <summary>
        /// Same as PDF_Display_BarSpec, but in 8 pt on a fixed white background; it is used for the
        /// value cells.
        /// </summary>
        private iTextSharp.text.pdf.PdfPCell PDF_Display_LeftSpec(string strText, int Colspan, int Rowspan)
        {
            iTextSharp.text.pdf.BaseFont baseFont = iTextSharp.text.pdf.BaseFont.CreateFont(fontpath, "Identity-H", true);

            iTextSharp.text.Font cellFont = new iTextSharp.text.Font(baseFont, 8);

            iTextSharp.text.pdf.PdfPCell pdfpcell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(new
                        iTextSharp.text.Chunk(strText, cellFont)));
            pdfpcell.Colspan = Colspan;
            pdfpcell.Rowspan = Rowspan;
            pdfpcell.BackgroundColor = iTextSharp.text.BaseColor.WHITE;
            pdfpcell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            pdfpcell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;

            return pdfpcell;
        }

        private iTextSharp.text.pdf.PdfPCell PDF_Display_RightSpec(string strText)
        {
            // The four leading spaces give a visual left indent, because this cell sets no
            // horizontal alignment and keeps the default one.
            strText = "    " + strText;
            iTextSharp.text.pdf.BaseFont baseFont = iTextSharp.text.pdf.BaseFont.CreateFont(fontpath, "Identity-H", true);

            iTextSharp.text.Font cellFont = new iTextSharp.text.Font(baseFont, 8);

            iTextSharp.text.pdf.PdfPCell pdfpcell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(new
                        iTextSharp.text.Chunk(strText, cellFont)));
            pdfpcell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;

            return pdfpcell;
        }

        /// <summary>
        /// Always starts again from the bare folder before appending the file name, so repeated
        /// calls give the same path and don't add ".TTF" twice.
        /// </summary>
        private void setFont()
        {
            String fntFile;
            fontpath = @"C:\Windows\Fonts\";
            fntFile = "MALGUN";
            fontpath += fntFile + ".TTF";
        }

        /// <summary>
        /// The stream passed to PdfWriter is closed by NewDoc.Close(). If an exception occurs
        /// before that, it is closed when this method is left.
        /// </summary>
        private void SavePDFFile(string fileName)
        {
            // Must come first, because every CreateFont call below and in the cell helpers uses
            // the finished fontpath.
            setFont();
            iTextSharp.text.Document NewDoc = new iTextSharp.text.Document();
            NewDoc.SetPageSize(iTextSharp.text.PageSize.A4);
            // SetMargins takes left, right, top, bottom, so the tables span the full page width
            // with 20-point space above and below.
            NewDoc.SetMargins(0, 0, 20, 20);

            using FileStream stream = new FileStream(fileName, FileMode.Create);
            // Links the document to the stream; Open must follow before anything is added.
            iTextSharp.text.pdf.PdfWriter.GetInstance(NewDoc, stream);
            NewDoc.Open();

            // Title
            iTextSharp.text.pdf.PdfPTable TitleLayoutTable = new iTextSharp.text.pdf.PdfPTable(1);

            iTextSharp.text.pdf.BaseFont baseFont = iTextSharp.text.pdf.BaseFont.CreateFont(fontpath, "Identity-H", true);

            iTextSharp.text.Font TitlefontSize = new iTextSharp.text.Font(baseFont, 15);

            iTextSharp.text.pdf.PdfPCell TitleCell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(new
                        iTextSharp.text.Chunk("[" + MultilingualOperation.GetTransText("Quavilor Velnelor") + "]" 
                                    + MultilingualOperation.GetTransText("Bandwidth Calculator") + "-" + MultilingualOperation.GetTransText("PC RECOMMENDATION"), TitlefontSize)));
            
            TitleCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
            TitleCell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            TitleCell.BorderColor = iTextSharp.text.BaseColor.WHITE;
            // Only top, left and right borders are turned on, and they are white, so the title
            // shows no visible frame on a white page.
            TitleCell.Border = iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER;

            TitleLayoutTable.AddCell(TitleCell);
            NewDoc.Add(TitleLayoutTable);

            //Title Enter
            iTextSharp.text.pdf.PdfPTable TitleEnter = new iTextSharp.text.pdf.PdfPTable(1);
            iTextSharp.text.pdf.PdfPCell TitleEnterCell1 = new iTextSharp.text.pdf.PdfPCell();

            // An empty cell with no border, at least 25 points high, used only as vertical space
            // between the title and the spec table.
            TitleEnterCell1.MinimumHeight = 25;
            TitleEnterCell1.Border = iTextSharp.text.Rectangle.NO_BORDER;

            TitleEnter.AddCell(TitleEnterCell1);
            NewDoc.Add(TitleEnter);

            //Output PC Recommendation
            iTextSharp.text.pdf.PdfPTable RecomTitle = new iTextSharp.text.pdf.PdfPTable(9);

            // The table has 9 columns: three product groups of 3 columns each. The header row
            // takes them with colspan 3 each (3 + 3 + 3 = 9), and each following row is label (1)
            // + value (2) per product, also 9. Adding or removing a cell shifts every later cell
            // into the wrong product column.
            RecomTitle.AddCell(PDF_Display_BarSpec("NET-i ware " + MultilingualOperation.GetTransText("PC Recommendation"), 3, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_BarSpec("SSM-RS10/20 " + MultilingualOperation.GetTransText("PC Recommendation"), 3, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_BarSpec("SSM " + MultilingualOperation.GetTransText("PC Recommendation"), 3, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));

            // Rows follow the header order: NET-i ware, then SSM-RS, then SSM.
            RecomTitle.AddCell(PDF_Display_BarSpec("CPU", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(txtCPU.Text, 2, 1));
            RecomTitle.AddCell(PDF_Display_BarSpec("CPU", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(SSMRS_CPU.Text, 2, 1));
            RecomTitle.AddCell(PDF_Display_BarSpec("CPU", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(txtCPU1.Text, 2, 1));

            RecomTitle.AddCell(PDF_Display_BarSpec("DRAM", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(txtDRAM.Text, 2, 1));
            RecomTitle.AddCell(PDF_Display_BarSpec("DRAM", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(SSMRS_DRAM.Text, 2, 1));
            RecomTitle.AddCell(PDF_Display_BarSpec("DRAM", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(txtDRAM1.Text, 2, 1));

            RecomTitle.AddCell(PDF_Display_BarSpec("OS", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(txtOS.Text, 2, 1));
            RecomTitle.AddCell(PDF_Display_BarSpec("OS", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(SSMRS_OS.Text, 2, 1));
            RecomTitle.AddCell(PDF_Display_BarSpec("OS", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(txtOS1.Text, 2, 1));

            RecomTitle.AddCell(PDF_Display_BarSpec("HDD", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(txtHDD.Text , 2, 1));
            RecomTitle.AddCell(PDF_Display_BarSpec("HDD", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(SSMRS_HDD.Text, 2, 1));
            // In the SSM column this row is labelled "Graphics Card" and shows txtHDD1, which
            // holds the graphics and display requirements, not a disk size.
            RecomTitle.AddCell(PDF_Display_BarSpec("Graphics Card", 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(txtHDD1.Text, 2, 1));

            RecomTitle.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Network Adapter"), 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(txtNetwork.Text, 2, 1));
            RecomTitle.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Network Adapter"), 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(SSMRS_Network.Text, 2, 1));
            RecomTitle.AddCell(PDF_Display_BarSpec(MultilingualOperation.GetTransText("Network Adapter"), 1, 1, iTextSharp.text.BaseColor.LIGHT_GRAY));
            RecomTitle.AddCell(PDF_Display_LeftSpec(txtNetwork1.Text, 2, 1));

            NewDoc.Add(RecomTitle);

            // Closing the document writes the finished PDF and closes the stream; an exception
            // before this line leaves the file incomplete.
            NewDoc.Close();
        }       
    }
}
