/*
 * Loads a script of acts from XML in a Resources text asset, where each Act element gives a GV its
 * Background, Title and Line attributes. A(string) loads and deserializes the asset and reports
 * whether any acts were read, and A() returns them.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class Script
{
    [XmlRootAttribute("Script")]
    public sealed class HV
    {
        public sealed class GV
        {
            [XmlAttributeAttribute("Background")]
            public string bsv;
            [XmlAttributeAttribute("Title")]
            public string B;
            [XmlAttributeAttribute("Line")]
            public string C;
            public GV() { }
            public string get_A() { return bsv; }
            public string get_B() { return B; }
            public string get_C() { return C; }
            public bool A() { return true; }
        }

        GV[] m_acts = new GV[1];

        [XmlElementAttribute("Act")]
        public GV[] A
        {
            get { return m_acts; }
            set { m_acts = value; }
        }
    }

    HV m_script;

    protected void A(TextAsset a)
    {
        System.IO.MemoryStream b;
        System.IO.TextReader g;
        System.Xml.Serialization.XmlSerializer r;

        b = new System.IO.MemoryStream(a.bytes);

        g = new System.IO.StreamReader(b);

        r = new XmlSerializer(typeof(HV));

        XmlTextReader reader = new XmlTextReader(g);
        // With no resolver, the reader does not fetch external resources the XML refers to.
        reader.XmlResolver = null;

        m_script = (HV)r.Deserialize(reader);

        reader.Close();

        g.Close();
        g.Dispose();

        b.Close();
        b.Dispose();
    }

    public bool A(string a)
    {
        TextAsset b = (TextAsset)Resources.Load(a, typeof(TextAsset));
        this.A(b);
        // True when at least one Act was read.
        return this.m_script.A.Length > 0;
    }

    public HV.GV[] A()
    {
        return this.m_script.A;
    }
}
