/*
 * Supplies lists of products and series. Products are read from the product list table one row at
 * a time, while series come from a fixed list built in code.
 */
using lanleRa.Dynamics.GP.LibraryImport.Classes;
using System.Collections.Generic;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.SmartListBuilderDictionary;

namespace lanleRa.Dynamics.GP.LibraryImport
{
    public class GpHelper
    {
        public static List<GpProduct> GetProductList()
        {
            var products = new List<GpProduct>();
            var productTable = SmartListBuilder.Tables.PtProductList;
            // GetFirst and then GetNext run until any result other than NoError, so an empty table
            // or a read failure ends the loop and returns what was collected, which may be an
            // empty list.
            var tableError = productTable.GetFirst();

            while (tableError == Microsoft.Dexterity.Bridge.TableError.NoError)
            {
                var productId = productTable.ProductId.Value;
                var productName = productTable.ProductName.Value;

                products.Add(new GpProduct(productId, productName));
                tableError = productTable.GetNext();
            }

            // The table is closed once reading stops, whether at the end of the table or on an
            // error.
            productTable.Close();

            return products;
        }

        public static List<GpSeries> GetSeriesList()
        {
            // A new list is built on each call, and series number 6 is not included.
            return new List<GpSeries>
                {
                    new GpSeries(1, "Financial"),
                    new GpSeries(2, "Sales"),
                    new GpSeries(3, "Purchasing"),
                    new GpSeries(4, "Inventory"),
                    new GpSeries(5, "Payroll"),
                    new GpSeries(7, "System"),
                    new GpSeries(8, "Company"),
                };
        }

    }
}
