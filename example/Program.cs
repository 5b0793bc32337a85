/*
 * Saves a settings object to an XML file in the temp folder and loads it back. It then parses a
 * bracketed currency string, compares two values within a tolerance, and measures the angle and
 * bisector of two arms meeting at a node. Finally it lists every layer and network type with its
 * table name. Each result is printed to the console. Only the load depends on an earlier step: it
 * reads the file the save has just written.
 */
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.SharedComponents.Constants;
using System;
using System.Globalization;
using System.IO;

namespace LANNOLOR.Amelia.Tools.ToolCommon.Example
{
    /// <summary>
    /// Settings of the example
    /// </summary>
    public class PipeSettings : Parameters
    {
        /// <summary>
        /// Network
        /// </summary>
        public string Network { get; set; }
    }

    /// <summary>
    /// Uses each job of the library once
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            string path = Path.Combine(Path.GetTempPath(), "ToolCommonExample.xml");
            // The save must come first, because the load below reads this same path.
            ParameterUtil.saveUserConfig(new PipeSettings { Network = "Drainage", isLoadUserConfig = true }, path);
            // The template is a PipeSettings, so the derived Network property is read back too;
            // the result is cast from Parameters.
            PipeSettings loaded = (PipeSettings)ParameterUtil.loadUserConfig(new PipeSettings(), path);
            Console.WriteLine("settings loaded from {0}: Network={1}, isLoadUserConfig={2}", path, loaded.Network, loaded.isLoadUserConfig);

            // Under NumberStyles.Currency the parentheses mark a negative value, so the tests
            // expect -1234.50 for this text.
            string text = "(1,234.50)";
            if (ToolUtil.IsCorrectInput(text))
            {
                Console.WriteLine("{0} parses as {1}", text, ToolUtil.DecimalParse(text, NumberStyles.Currency, CultureInfo.InvariantCulture));
            }

            // The difference of 1 is 1% of 100, which lies within the 0.01 tolerance; the tests
            // expect 102 to fail.
            Console.WriteLine("100 and 101 agree within 0.01: {0}", ToolUtil.compareFloatValue(100, 101, 0.01));

            Point2D node = new Point2D(0, 0);
            Point2D from = new Point2D(0, 1);
            Point2D to = new Point2D(1, 0);
            // Both arms have length 1, one along +Y and one along +X; the tests expect the
            // bisector point to sit 10 units from the node at 45 degrees, about (7.07, 7.07).
            Point2D bisector = ToolUtil.ConstructAngleBisector(from, node, to, 10);
            Console.WriteLine("angle {0:F2} degrees, bisector point ({1:F2}, {2:F2})", ToolUtil.computeAngle(node, from, to), bisector.X, bisector.Y);

            foreach (Layers layer in ToolUtil.GetLayerNames())
            {
                // Prints the Chinese Description text of each layer.
                Console.WriteLine("layer {0}: {1}", layer, ToolUtil.GetLayerTableName(layer));
            }
            foreach (NetorkLayers network in ToolUtil.NetowrkGetLayerNames())
            {
                Console.WriteLine("network {0}: {1}", network, ToolUtil.GetLayerTableName(network));
            }
        }
    }
}
