using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SharedLicenseManager
{
    /// <summary>
    /// Lets the user choose the product whose floating license file is downloaded.
    /// </summary>
    public partial class ChooseProductDialog : Form
    {
        private readonly List<Product> _products;

        /// <summary>
        /// The chosen product's ProjectName; null until OK.
        /// </summary>
        public string SelectedProduct { get; private set; }

        public ChooseProductDialog(List<Product> products)
        {
            InitializeComponent();

            _products = products;
            foreach (var product in _products)
            {
                lstProducts.Items.Add(product.Name);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstProducts.SelectedIndex < 0)
            {
                MessageBox.Show(@"Please choose a product.");
                return;
            }

            SelectedProduct = _products[lstProducts.SelectedIndex].ProjectName;
            DialogResult = DialogResult.OK;
        }
    }
}
