/*
 * Builds the product list the license manager offers. GetProducts creates a new list on each call
 * and passes it through one private helper per product. Each helper appends a Product made from an
 * identifier, a display name, a key string and an entry from Resources. No state is kept between
 * calls, so each caller gets its own list.
 */
using System.Collections.Generic;
using SharedLicenseManager.Properties;

namespace SharedLicenseManager
{
    public class ProductManager
    {
        /// <summary>
        /// Returns six products in the order of these calls, with EmbeddedEngineer2 first, so any
        /// code that indexes the result relies on this order.
        /// </summary>
        public static List<Product> GetProducts()
        {
            List<Product> productsList = new List<Product>();

            AddEmbeddedEngineer2(productsList);
            AddEmbeddedEngineer(productsList);
            AddAutosarEngineer(productsList);
            AddSystemsEngineer(productsList);
            AddFeatureModeler(productsList);
            AddModelVersioner(productsList);
            return productsList;
        }

        /// <summary>
        /// Each helper appends exactly one entry without checking for duplicates, so calling one
        /// twice would list that product twice.
        /// </summary>
        private static void AddAutosarEngineer(List<Product> productsIn)
        {
            productsIn.Add(new Product("AUTOSAREngineer", "MelteBex AUTOSAR Engineer", "<AUTOSAR_ENGINEER_PRODUCT_KEY>", Resources.MelteBexAutosarEngineer));
        }

        private static void AddSystemsEngineer(List<Product> productsIn)
        {
            productsIn.Add(new Product("SystemsEngineer", "MelteBex Systems Engineer", "<SYSTEMS_ENGINEER_PRODUCT_KEY>", Resources.MelteBexSystemsEngineer_product));
        }

        private static void AddFeatureModeler(List<Product> productsIn)
        {
            productsIn.Add(new Product("FeatureModeler", "MelteBex Feature Modeler", "<FEATURE_MODELER_PRODUCT_KEY>", Resources.MelteBexFeatureModeler));
        }

        private static void AddEmbeddedEngineer(List<Product> productsIn)
        {
            productsIn.Add(new Product("EmbeddedEngineer", "MelteBex Embedded Engineer", "<EMBEDDED_ENGINEER_PRODUCT_KEY>", Resources.MelteBexEmbeddedEngineer));
        }

        private static void AddEmbeddedEngineer2(List<Product> productsIn)
        {
            // Takes the same Resources entry as AddEmbeddedEngineer; only the identifier, name and
            // key string differ.
            productsIn.Add(new Product("EmbeddedEngineer2", "MelteBex Embedded Engineer 2", "<EMBEDDED_ENGINEER_2_PRODUCT_KEY>", Resources.MelteBexEmbeddedEngineer));
        }

        private static void AddModelVersioner(List<Product> productsIn)
        {
            productsIn.Add(new Product("ModelVersioner", "MelteBex Model Versioner", "<MODEL_VERSIONER_PRODUCT_KEY>", Resources.MelteBexModelVersioner));
        }
    }
}
