// Stand-in for the platforms' own data: one XML file, DIR/store.xml, made from seed.xml on the
// first start. Each <shop> holds its credentials (attributes) and its records in the platform's
// own field names: PaiPai <dealInfo> and <item>, Taobao <trade>, <item>, <trade_rate>, <refund>,
// distribution <purchase_order> and <fenxiao_product>. Changes are written back at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PlatformApi
{
    public class Store
    {
        public readonly object Sync = new object();
        private readonly string file;
        public readonly XElement Root;

        public Store(string dataDir)
        {
            Directory.CreateDirectory(dataDir);
            file = Path.Combine(dataDir, "store.xml");
            if (!File.Exists(file))
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Store).Assembly.Location), "PlatformApi", "seed.xml"), file);
            Root = XElement.Load(file);
        }

        public void Save()
        {
            Root.Save(file);
        }

        /// <summary>The shop of a platform whose attribute attr is value, or null.</summary>
        public XElement Shop(string platform, string attr, string value)
        {
            return Root.Elements("shop").FirstOrDefault(s => (string)s.Attribute("platform") == platform
                && !string.IsNullOrEmpty(value) && (string)s.Attribute(attr) == value);
        }

        /// <summary>
        /// A <fault method="M" code="C" count="N"/> makes the next N calls of M fail with that
        /// service error code (a platform that is briefly out of service).
        /// </summary>
        public string TakeFault(string method)
        {
            XElement fault = Root.Elements("fault").FirstOrDefault(f => (string)f.Attribute("method") == method && (int)f.Attribute("count") > 0);
            if (fault == null) return null;
            fault.SetAttributeValue("count", (int)fault.Attribute("count") - 1);
            Save();
            return (string)fault.Attribute("code");
        }

        public static string Text(XElement record, string name)
        {
            return (string)record.Element(name) ?? "";
        }

        public static int Number(XElement record, string name)
        {
            int value;
            int.TryParse(Text(record, name), out value);
            return value;
        }

        /// <summary>Whether the time in field lies between from and to (both inclusive; an empty bound is open).</summary>
        public static bool Within(XElement record, string field, string from, string to)
        {
            DateTime time, bound;
            if (!DateTime.TryParse(Text(record, field), out time)) return false;
            if (DateTime.TryParse(from, out bound) && time < bound) return false;
            if (DateTime.TryParse(to, out bound) && time > bound) return false;
            return true;
        }

        /// <summary>Page pageNo (from 1) of pageSize records; a missing size or number means the first 40.</summary>
        public static IEnumerable<XElement> Page(IEnumerable<XElement> records, string pageNo, string pageSize)
        {
            int no, size;
            if (!int.TryParse(pageNo, out no) || no < 1) no = 1;
            if (!int.TryParse(pageSize, out size) || size < 1) size = 40;
            return records.Skip((no - 1) * size).Take(size);
        }
    }
}
