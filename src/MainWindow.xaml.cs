using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace EldeDex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        #region defines
        /// <summary>
        /// InputPDFS and OutputPDFS are bound to the two list views, so any change here appears in
        /// the UI.
        /// </summary>
        ObservableCollection<PDF> InputPDFS = new ObservableCollection<PDF>();
        ObservableCollection<PDF> OutputPDFS = new ObservableCollection<PDF>();
        /// <summary>
        /// Processed inputs are collected here and only removed from InputPDFS once the worker
        /// completes. DoWork is still enumerating InputPDFS, and removing from it earlier would
        /// break that enumeration.
        /// </summary>
        ObservableCollection<PDF> RemovePDFS = new ObservableCollection<PDF>();
        BackgroundWorker CalculateWeights = new BackgroundWorker();
        #endregion
        public MainWindow()
        {
            InitializeComponent();
            lsvInput.ItemsSource = InputPDFS;
            lsvOutput.ItemsSource = OutputPDFS;

            #region Convert To Output
            CalculateWeights.DoWork += CalculateWeights_DoWork;
            CalculateWeights.RunWorkerCompleted += CalculateWeights_RunWorkerCompleted;
            CalculateWeights.ProgressChanged += CalculateWeights_ProgressChanged;
            // ReportProgress throws InvalidOperationException unless this is true.
            CalculateWeights.WorkerReportsProgress = true;
            #endregion
        }

        #region Buttons
        /// <summary>
        /// Runs on the UI thread once per converted file, after ConvertPDF has written the output.
        /// </summary>
        private void CalculateWeights_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            PDF pdf = (PDF)e.UserState; //get the old pdf item from the input
            RemovePDFS.Add(pdf); //Add it to the Remove PDF Collection
            // Mirrors the output name that ConvertPDF writes, for example "a.pdf" becomes "a-
            // weighted.pdf". The same PDF object is reused as the output entry.
            pdf.FilePath = Path.ChangeExtension(pdf.FilePath, null) + "- weighted.pdf"; //Add "- weighted" to the pdf file path
            pdf.FileName = Path.ChangeExtension(pdf.FileName, null) + "- weighted.pdf"; //Add "- weighted" to the pdf file name
            // A rerun on the same input overwrites the same output file, so the old list entry is
            // replaced rather than duplicated.
            for (int i = 0; i < OutputPDFS.Count; i++) //loop through the output collection
            {
                if (OutputPDFS[i].FilePath == pdf.FilePath) //if the path matches that means the pdf was already in the output list
                {
                    OutputPDFS.RemoveAt(i); //we know the file is being overridned so we need to remove it from the output
                    break; //break our loop
                }
            }
            OutputPDFS.Add(pdf); //Add our new pdf to the output so it can be displayed on the output UI
            // The maximum equals the input count, so one step per file fills the bar exactly.
            pgrProgress.Value++; //Add one to the progress bar UI
        }

        /// <summary>
        /// The input list can only be changed safely here, after DoWork has finished its foreach
        /// over InputPDFS.
        /// </summary>
        private async void CalculateWeights_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            foreach (PDF pdf in RemovePDFS) //Loop through the pdfs to remove
            {
                InputPDFS.Remove(pdf); //Remove the pdf
            }
            grdCalculateWait.Visibility = Visibility.Collapsed;//adjust the UI
            if (e.Error != null) //A file failed to convert and DoWork stopped there
            {
                await DialogManager.ShowMessageAsync(this, "Conversion Stopped!", e.Error.Message + " The files still in the input box were not converted.");
            }
        }

        /// <summary>
        /// Runs on a background thread, so it must not touch UI elements. Each PDF is passed to the
        /// UI thread through ReportProgress.
        /// </summary>
        private void CalculateWeights_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (PDF pdf in InputPDFS) //loop through each pdf
            {
                ConvertPDF(pdf); //Convert the PDF
                CalculateWeights.ReportProgress(0, pdf); //Update the UI
            }
        }

        /// <summary>
        /// The "delete originals" switch is only offered while output deletion is on.
        /// </summary>
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            if (tglDelete.IsOn)
            {
                tglDeleteInput.Visibility = Visibility.Visible;
            }
            else
            {
                tglDeleteInput.Visibility = Visibility.Collapsed;
                // Reset when hidden, so a switch the user can no longer see cannot stay on.
                tglDeleteInput.IsOn = false;
            }
        }

        /// <summary>
        /// Async only so the "no files" dialog can be awaited.
        /// </summary>
        private async void btnCalculate_Click(object sender, RoutedEventArgs e)
        {
            if (InputPDFS.Count > 0)//make sure we have inputs
            {
                // The overlay spans both rows above the buttons. This keeps Calculate from
                // starting the worker a second time while it is busy, which would throw.
                grdCalculateWait.Visibility = Visibility.Visible; //adjuts the UI
                pgrProgress.Value = 0; //Sets the progress to 0
                pgrProgress.Maximum = InputPDFS.Count; //Set the progress maximum to the same as the amount of pdfs
                CalculateWeights.RunWorkerAsync(); //Start the Load
            }
            else
            {
                await DialogManager.ShowMessageAsync(this, "No Files!", "No files have been selected to convert. Add PDF files to the input box then try again.");
            }
        }

        /// <summary>
        /// Opens each selected output file in the program associated with its type.
        /// </summary>
        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            List<PDF> SelectedPDFs = lsvOutput.SelectedItems.Cast<PDF>().ToList(); //Get a list of the pdfs
            foreach(PDF pdf in SelectedPDFs)
            {
                Process.Start(pdf.FilePath); //open the files
            }
        }

        /// <summary>
        /// Selected inputs are only dropped from the list. Selected outputs can also delete files,
        /// depending on the two switches.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            List<PDF> SelectedPDFs = lsvInput.SelectedItems.Cast<PDF>().ToList(); //Get a list of the pdfs

            foreach (PDF pdf in SelectedPDFs) //loop through the pdfs
            {
                InputPDFS.Remove(pdf); //remove the pdfs
            }

            SelectedPDFs = lsvOutput.SelectedItems.Cast<PDF>().ToList(); //Get a list of the pdfs

            foreach (PDF pdf in SelectedPDFs) //loop through the pdfs
            {
                if (tglDelete.IsOn)//the user wants to delete the output file
                {
                    try
                    {
                        // Delete errors are ignored, so the entry is still removed from the list
                        // below.
                        File.Delete(pdf.FilePath); //delete the file
                    }
                    catch { }
                }

                if (tglDeleteInput.IsOn) //the user wants to delete the original file
                {
                    try
                    {
                        // Reverses the output rename to reach the source file, for example "a-
                        // weighted.pdf" becomes "a.pdf".
                        File.Delete(pdf.FilePath.Replace("- weighted.pdf", ".pdf")); //delete that file
                    }
                    catch { }
                }

                OutputPDFS.Remove(pdf);
            }
        }

        /// <summary>
        /// Remove applies to both lists, so it is enabled while either list has a selection.
        /// </summary>
        private void Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (lsvInput.SelectedItems.Count > 0 || lsvOutput.SelectedItems.Count > 0)
            {
                btnRemove.IsEnabled = true;
            }
            else
            {
                btnRemove.IsEnabled = false;
            }
        }

        /// <summary>
        /// Open only applies to output items.
        /// </summary>
        private void Output_Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (lsvOutput.SelectedItems.Count > 0)
            {
                btnOpen.IsEnabled = true;
            }

            if (lsvInput.SelectedItems.Count > 0 || lsvOutput.SelectedItems.Count > 0)
            {
                btnRemove.IsEnabled = true;
            }
            else
            {
                btnOpen.IsEnabled = false;
                btnRemove.IsEnabled = false;
            }
        }

        /// <summary>
        /// The dimmed list is the drop hint.
        /// </summary>
        private void File_Dragged_Over(object sender, DragEventArgs e)
        {
            lsvInput.Opacity = .50;
        }

        private void File_Drag_Leave(object sender, DragEventArgs e)
        {
            lsvInput.Opacity = 1;
        }

        /// <summary>
        /// Only ".pdf" paths are added, and a path already in the list is skipped by exact string
        /// match.
        /// </summary>
        private void File_Drop(object sender, DragEventArgs e)
        {
            //make sure it is a file that is dragged in on top of the UI
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                //cast to its elements
                string[] s = (e.Data.GetData(DataFormats.FileDrop, true) as string[]);
                try
                {
                    //s is the array of elements
                    foreach (string path in s)
                    {
                        // The match is case-sensitive, so a name ending in ".PDF" is not added.
                        if (path.EndsWith(".pdf"))
                        {
                            bool FileExists = InputPDFS.Any(file => file.FilePath == path); //Check to see if the file has already been selected
                            if (!FileExists)//As long as the file is not already in the collection then we want to add it
                                InputPDFS.Add(new PDF(path));
                        }
                    }
                }
                catch { }
            }

            // A drop ends the drag without raising DragLeave, so the opacity is restored here as
            // well.
            lsvInput.Opacity = 1;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            //Open the file dialogue box to allow the user to select the file or files they want to Convert
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Title = "Files",
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = ".pdf",
                Filter = "Contracts |*.pdf",
                FilterIndex = 1,
                RestoreDirectory = true,
                Multiselect = true,
                ReadOnlyChecked = true,
                ShowReadOnly = true
            };

            // ShowDialog returns false on cancel, and then nothing is added.
            if (openFileDialog.ShowDialog().Value)
            {
                foreach (string selectedFile in openFileDialog.FileNames)
                {
                    // Duplicates are detected by exact path string, the same rule the drop handler
                    // uses.
                    bool FileExists = InputPDFS.Any(file => file.FilePath == selectedFile);
                    if (!FileExists)//As long as the file is not already in the collection then we want to add it
                        InputPDFS.Add(new PDF(selectedFile));
                }
            }
        }

        private void btnInputClear_Click(object sender, RoutedEventArgs e)
        {
            InputPDFS.Clear();
        }

        /// <summary>
        /// A single try wraps the whole loop, so the first failed delete stops the remaining
        /// deletes. The list is still cleared either way.
        /// </summary>
        private void btnOutputClear_Click(object sender, RoutedEventArgs e)
        {
            if (tglDelete.IsOn)
            {
                try
                {
                    foreach (PDF pdf in OutputPDFS)
                    {
                        File.Delete(pdf.FilePath);
                    }
                }
                catch { }
            }
            OutputPDFS.Clear();
        }

        private void btnWeight_Info(object sender, RoutedEventArgs e)
        {
            Info info = new Info();
            info.ShowDialog();
        }
        #endregion

        #region Functions
        /// <summary>
        /// Reads every page's text, picks the ticket type from marker text, parses product lines
        /// after the column header, and writes "&lt;name&gt;- weighted.pdf" with a right-aligned
        /// weight per product and a total. All added text goes on page 1.
        /// </summary>
        private void ConvertPDF(PDF pdf)
        {
            using (PdfReader reader = new PdfReader(pdf.FilePath)) //open a reader on the pdf
            {
                //Get all text from the pdf
                string text = string.Empty;
                for (int page = 1; page <= reader.NumberOfPages; page++)
                {
                    text += PdfTextExtractor.GetTextFromPage(reader, page);
                }

                // If neither ticket marker is found, findAfter stays empty. IndexOf of an empty
                // string returns 0, so data becomes the whole text.
                string findAfter = string.Empty;
                float newX = 0;
                int newY = 0;

                // The coordinates are PDF points with the origin at the bottom-left. newX is where
                // each weight's right edge ends, and newY is the first row's baseline.
                if (text.Contains("DELIVERY TICKET")) //We are checking for a delivery ticket
                {
                    findAfter = "PRODUCT # QTY DESCRIPTIONDESCRIPTION QTY DELIVERED\n"; // The Headers in a delivery ticket
                    newY = 565; //Y Coordinate
                    newX = 520; //X Coordinate
                }
                else if (text.Contains("PICKUP TICKET")) //We are checking for a pickup ticket
                {
                    findAfter = "PRODUCT # QTY DESCRIPTIONDESCRIPTION QTY PICKED BALANCE\n";// The Headers in a pickup ticket
                    newY = 572; //Y Coordinate
                    newX = 445; //X Coordinate
                }

                // Each of these header fields pushes the product rows 10 points lower. For
                // example, a delivery ticket with both fields starts at 565 - 10 - 10 = 545.
                if (text.Contains("ORDERED BY:")) //If "ORDERED BY:"" is in the contract we need to lower the Y Coordinate down
                {
                    newY -= 10;
                }

                if (text.Contains("PHONE #:")) //If "PHONE #:" is in the contract we need to lower the Y Correct down
                {
                    newY -= 10;
                }

                //Find the start index for the actual products being purchased
                string data = "";
                int index = text.IndexOf(findAfter);
                // Requires at least one character after the header, so the Substring below has
                // content.
                if (index != -1 && index + findAfter.Length < text.Length)
                {
                    data = text.Substring(index + findAfter.Length); // gets us the data of the contract
                }

                //As long as data is not empty we can start manipulating the data down
                if (data != "")
                {
                    string[] lines = data.Split('\n'); //lines is all lines found in the contract
                    List<string> OriginalPurchase = new List<string>(); //This is the Original Purchase
                    List<string> CancelledPurchase = new List<string>(); //This is the Cancelled Purchase

                    foreach (string line in lines) //Loop through each line in the contract data
                    {
                        // The ticket type is recognised here by comparing against the pickup
                        // header string.
                        if (findAfter == "PRODUCT # QTY DESCRIPTIONDESCRIPTION QTY PICKED BALANCE\n") //We are dealing with a pickup ticket and will need to differentiate the original purchase and cancelled purchase
                        {
                            // A line ending in "____" is a product with nothing recorded against
                            // it, and it goes only into the original list.
                            if (line.EndsWith("____")) //If the line ends with "____" it is a product line of the original purchase only
                            {
                                OriginalPurchase.Add(line);
                            }
                            else
                            {
                                //split the line
                                string[] words = line.Split(' ');
                                // The last word, with its final three characters dropped, must
                                // parse as an int, or else be "CANCELLED". Such a line counts in
                                // both lists.
                                if ((words[words.Length - 1].Length >= 3 && int.TryParse(words[words.Length - 1].Substring(0, words[words.Length - 1].Length - 3), out int result)) || words[words.Length - 1] == "CANCELLED") //If we are able to pars the last word into an int we know it is a product.  We need to check to see if it is under the cancelled collection or not
                                {
                                    OriginalPurchase.Add(line);
                                    CancelledPurchase.Add(line);
                                }
                                else //if we are not able to then it is not a product anymore and we should exit the foreach
                                {
                                    // The first line that fits neither pattern ends the product
                                    // section. Everything after it is ignored.
                                    break;
                                }
                            }
                        }
                        else
                        {
                            //Below is the same as the pickup but we do not have any cancelled products
                            if (line.EndsWith("____"))
                            {
                                OriginalPurchase.Add(line);
                            }
                            else
                            {
                                // Delivery tickets have only "____" product lines, so the first
                                // other line ends the section.
                                break;
                            }
                        }
                    }

                    #region set up products
                    List<Product> Products = new List<Product>();
                    List<Product> CancelledProducts = new List<Product>();

                    foreach (string item in OriginalPurchase) //loop through to convert the items in the Original products into actual items
                    {
                        string[] words = item.Split(' '); //split the item
                        try
                        {
                            // words[0] is the product number, and words[1] with its last three
                            // characters dropped is the quantity.
                            Products.Add(new Product(words[0], int.Parse(words[1].Substring(0, words[1].Length - 3)))); //Item number = word[0] | quantity = word[1]
                        }
                        catch (ProductNotInSystemException) //We have hit a product that is not in the system
                        {
                            // Unknown products still get a row, with weight 0. Rows are drawn 16
                            // points apart in list order, so skipping one would shift every later
                            // weight onto the wrong ticket line.
                            Products.Add(new Product(words[0], int.Parse(words[1].Substring(0, words[1].Length - 3)), 0));//Item number = word[0] | quantity = word[1] | product weight = 0.  We are still going to add this item 
                        }
                    }

                    if (CancelledPurchase.Count > 0) //There are cancelled items.  We need to process them
                    {
                            // Pickup tickets that have cancellations use a different column, at x
                            // 460, with the same header adjustments as above.
                            newX = 460; //X Coordinate Changed
                            newY = 572; //Y Coordinate Reset

                            if (text.Contains("ORDERED BY:")) //If "ORDERED BY:"" is in the contract we need to lower the Y Coordinate down
                            {
                                newY -= 10;
                            }

                            if (text.Contains("PHONE #:")) //If "PHONE #:" is in the contract we need to lower the Y Correct down
                            {
                                newY -= 10;
                            }

                        // A cancelled line takes its quantity from the last word, or from the
                        // second-to-last word if reading the last one fails.
                        foreach (string item in CancelledPurchase) //loop through to convert the items in the Product into actual items
                        {
                            string[] words = item.Split(' '); //split the item
                            try
                            {
                                CancelledProducts.Add(new Product(words[0], int.Parse(words[words.Length - 1].Substring(0, words[words.Length - 1].Length - 3)))); //Item number = word[0] | quantity = word[last]
                            }
                            catch (ProductNotInSystemException)
                            {
                                CancelledProducts.Add(new Product(words[0], int.Parse(words[words.Length - 1].Substring(0, words[words.Length - 1].Length - 3)), 0)); //Item number = word[0] | quantity = word[last] | product weight = 0.  We are still going to add this item
                            }
                            catch //catch any other errors and retry with another word
                            {
                                try //Something happend when trying to read the last word so I am attempting it with the 2nd to last
                                {
                                    CancelledProducts.Add(new Product(words[0], int.Parse(words[words.Length - 2].Substring(0, words[words.Length - 2].Length - 3)))); //Item number = word[0] | quantity = word[2ndLast]
                                }
                                catch (ProductNotInSystemException)
                                {
                                    CancelledProducts.Add(new Product(words[0], int.Parse(words[words.Length - 2].Substring(0, words[words.Length - 2].Length - 3)), 0)); //Item number = word[0] | quantity = word[2ndLast] | product weight = 0.  We are still going to add this item
                                }
                            }
                        }
                    }
                    #endregion

                    #region Convert PDF
                    if (CancelledProducts.Count > 0) //We have cancellations
                    {
                        newX = 460; //X Coord
                        newY = 572; //Y Coord
                        if (text.Contains("ORDERED BY:"))
                        {
                            newY -= 10;
                        }

                        if (text.Contains("PHONE #:"))
                        {
                            newY -= 10;
                        }

                        // FileMode.Create overwrites an earlier output of the same input.
                        using (PdfStamper stamper = new PdfStamper(reader, new FileStream(Path.ChangeExtension(pdf.FilePath, null) + "- weighted.pdf", FileMode.Create))) //Create a PdfStamper to write to
                        {
                            PdfContentByte pbover = stamper.GetOverContent(1); //Start writing on page 1

                            // Helvetica is a standard PDF font, so it is referenced and not
                            // embedded.
                            BaseFont helvetica = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false); //Font

                            pbover.SetColorFill(iTextSharp.text.BaseColor.BLACK); //font set
                            pbover.SetFontAndSize(helvetica, 10); //Font Size

                            int TotalWeight = 0; //setup a total weight for the orignal purchase
                            int Cancelled = 0; //Setup a total weight for the cancelled purchase

                            // The heading is right-aligned to the same x as the rows and sits 18
                            // points above the first row.
                            float xHead = helvetica.GetWidthPoint("EXPECTED / PICKED", 10); //get the length of the title "EXPECTED / PICKED"
                            pbover.BeginText(); //start writing
                            pbover.SetTextMatrix(newX - xHead, newY + 18); //set the coordinates
                            pbover.ShowText("EXPECTED / PICKED"); //write the title
                            pbover.EndText(); //stop writing

                            foreach (Product product in Products) //loop through each product
                            {
                                string totalWeight = "";
                                // Only the head of CancelledProducts is compared. This relies on
                                // cancelled lines appearing in the same order as their original
                                // lines, which holds because every cancelled line was also added
                                // to OriginalPurchase.
                                if (CancelledProducts.Count > 0 && CancelledProducts[0].ProductNumber == product.ProductNumber) //we have found a match for a cancelled product
                                {
                                    // For example, 3 units at 52 lbs with 1 cancelled unit prints
                                    // "156 lbs / 52 lbs".
                                    totalWeight = product.CaluclateTotalWeight().ToString("#,##0") + " lbs / " + CancelledProducts[0].CaluclateTotalWeight().ToString("#,##0") + " lbs"; //"Formated string "
                                    TotalWeight += product.CaluclateTotalWeight(); //Add the weight to the total weight for the Orignal Purchase
                                    Cancelled += CancelledProducts[0].CaluclateTotalWeight(); //Add the weight to the total weight for the Cancelled Purchase
                                    // Consuming the head moves on to the next cancelled item for
                                    // the next match.
                                    CancelledProducts.RemoveAt(0); //Remove the 1st index (because we are always grabbing 0 anyway) to keep the match going
                                }
                                else //We found no match
                                {
                                    totalWeight = product.CaluclateTotalWeight().ToString("#,##0") + " lbs"; // "Formatted string" for the original weight
                                    TotalWeight += product.CaluclateTotalWeight(); //Update the total weight for the Origial Purchase
                                    // A product with no cancelled counterpart adds its full weight
                                    // to both totals.
                                    Cancelled += product.CaluclateTotalWeight(); //Update the total weight for the Cancelled Purchase
                                }

                                // "#,##0" gives whole pounds with a group separator, for example
                                // 1850 becomes "1,850".
                                float length = helvetica.GetWidthPoint(totalWeight, 10); //get the length of the "Formatted String"
                                pbover.BeginText(); //Write to the PDF, this is one line
                                // Subtracting the text width right-aligns each weight so that it
                                // ends at newX.
                                pbover.SetTextMatrix(newX - length, newY); //Set the Coordinates using the length of the formatted string
                                pbover.ShowText(totalWeight); //Write the line
                                pbover.EndText(); //Stop writing

                                // Each ticket row is 16 points below the previous one. For
                                // example, the third row sits at 545 - 32 = 513.
                                newY -= 16; //Adjust the Y Coordinate
                            }

                            pbover.SetFontAndSize(helvetica, 16);

                            pbover.BeginText();
                            // The total is placed 50 points below where the next row would be, at
                            // a fixed x.
                            pbover.SetTextMatrix(330, newY - 50);
                            pbover.ShowText("Total Weight: " + TotalWeight.ToString("#,##0") + " lbs / " + Cancelled.ToString("#,##0") + " lbs");
                            pbover.EndText();
                        }
                    }
                    else //no cancelled purchase
                    {
                        using (PdfStamper stamper = new PdfStamper(reader, new FileStream(Path.ChangeExtension(pdf.FilePath, null) + "- weighted.pdf", FileMode.Create)))
                        {
                            PdfContentByte pbover = stamper.GetOverContent(1);

                            BaseFont helvetica = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

                            pbover.SetColorFill(iTextSharp.text.BaseColor.BLACK);
                            pbover.SetFontAndSize(helvetica, 10);

                            int TotalWeight = 0;
                            foreach (Product product in Products)
                            {
                                string totalWeight = product.CaluclateTotalWeight().ToString("#,##0") + " lbs"; // get the formatted string. we want to include no decimals
                                TotalWeight += product.CaluclateTotalWeight(); // Update the total for all products in this purchase
                                float length = helvetica.GetWidthPoint(totalWeight, 10); // get the length of hte string
                                pbover.BeginText(); //Start writing
                                pbover.SetTextMatrix(newX - length, newY); //Set coordinates
                                pbover.ShowText(totalWeight); //Show the formatted string
                                pbover.EndText(); //Stop writing

                                newY -= 16; // adjust our y-coordinate
                            }

                            pbover.SetFontAndSize(helvetica, 17); //set font size to 17 for this part
                            pbover.BeginText(); //Start wrtiing
                            // Delivery totals use x 365 and 17 pt, unlike the pickup total.
                            pbover.SetTextMatrix(365, newY - 50); //set coordinates
                            pbover.ShowText("Total Weight: " + TotalWeight.ToString("#,##0") + " lbs"); //Show the ttoal weight in a formatted String
                            pbover.EndText(); //Stop writing
                        }
                    }
                    #endregion

                }
            }
        }
        #endregion
    }

    #region Dependancies
    /// <summary>
    /// FileName is the last backslash-separated segment ending in ".pdf", in any letter case. If no
    /// segment does, it stays null.
    /// </summary>
    class PDF
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public PDF(string filePath)
        {
            FilePath = filePath;
            string[] FileNames = filePath.Split('\\');
            foreach (string file in FileNames)
            {
                if (file.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    FileName = file;
                }
            }
        }
    }

    /// <summary>
    /// Unit weights in pounds, keyed by exact product number. The key lookup is case-sensitive.
    /// </summary>
    class Product
    {
        #region Weight List
        static Dictionary<string, int> ProductWeights = new Dictionary<string, int>()
        {
            {"70B-004", 52 },
            {"70B-007", 33 },
            {"70B-008", 16 },
            {"70B-009", 2 },
            {"72B-005", 27 },
            {"72B-009", 52 },
            {"72B-110", 32 },
            {"72B-120", 36 },
            {"72B-210", 31 },
            {"72B-220", 24 },
            {"72B-230", 40 },
            {"72B-800", 96 },
            {"72B-890", 185 },
            {"72B-892", 225 }
        };
        #endregion

        #region Fields
        public string ProductNumber;
        public int Weight;
        public int Quantity;
        #endregion

        /// <summary>
        /// Throws ProductNotInSystemException for a number that is not in the table, so callers can
        /// fall back to the three-argument constructor.
        /// </summary>
        public Product(string productNumber, int quantity)
        {
            if (ProductWeights.TryGetValue(productNumber, out int weight))
            {
                ProductNumber = productNumber;
                Weight = weight;
                Quantity = quantity;
            }
            else
            {
                throw new ProductNotInSystemException();
            }
        }

        /// <summary>
        /// Skips the table lookup. This is used to record unknown products with a chosen weight.
        /// </summary>
        public Product(string productNumber, int quantity, int weight)
        {
            ProductNumber = productNumber;
            Weight = weight;
            Quantity = quantity;
        }

        /// <summary>
        /// Integer product of weight and quantity, for example 225 × 4 = 900.
        /// </summary>
        public int CaluclateTotalWeight()
        {
            return Weight * Quantity;
        }

        /// <summary>
        /// Returns a copy of the table's pairs in its enumeration order.
        /// </summary>
        public static List<KeyValuePair<string, int>> GetAllWeights()
        {
            return ProductWeights.ToList();
        }
    }

    class ProductNotInSystemException : Exception
    {
        public ProductNotInSystemException() : base()
        {

        }
        public ProductNotInSystemException(string message) : base(message)
        {

        }

    }

    #endregion
}
