/*
 * Shows the product weight table as labels in spnlWeights: a bold header, then one label per entry
 * returned by Product.GetAllWeights.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace EldeDex
{
    /// <summary>
    /// Interaction logic for Info.xaml
    /// </summary>
    public partial class Info : Window
    {
        public Info()
        {
            // Must run first, because it creates spnlWeights from the XAML; before this call the
            // panel field is null.
            InitializeComponent();

            #region labels
            Label lblProductTitle = new Label()
            {
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Content = "Product # - lbs Each"
            };
            spnlWeights.Children.Add(lblProductTitle);

            List<KeyValuePair<string, int>> productWeights = Product.GetAllWeights();
            foreach (KeyValuePair<string, int> pair in productWeights)
            {
                // Labels follow the returned list's order; for example, the pair ("70B-004", 52)
                // shows as "70B-004 = 52 lbs".
                Label lbl = new Label()
                {
                    FontSize = 14,
                    Content = pair.Key + " = " + pair.Value + " lbs",
                };
                spnlWeights.Children.Add(lbl);
            }
            #endregion
        }
    }
}
