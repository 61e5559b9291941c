using System.Collections.Generic;
using System.Windows.Controls;

namespace wew_sred_zag_zw
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// The bar diameters of the suite (as in pret_kod_00_zw), in mm.
        /// </summary>
        double[] srednica = { 4.5, 5, 6, 8, 10, 12, 14, 16, 18, 20, 22, 25, 28, 32 };

        public UserControl1()
        {
            InitializeComponent();

            // Minimum mandrel diameter: 4 diameters up to 16 mm and 7 above, e.g. 20 gives 140.
            List<KeyValuePair<double, double>> tabela = new List<KeyValuePair<double, double>>();
            foreach (double sr in srednica)
            {
                if (sr <= 16)
                    tabela.Add(new KeyValuePair<double, double>(sr, 4 * sr));
                else
                    tabela.Add(new KeyValuePair<double, double>(sr, 7 * sr));
            }
            datagrid_srednice.ItemsSource = tabela;
        }
    }
}
