using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A parsed level definition file. The root element's attributes are the level settings;
    /// every child element is one item, whose attributes are read by name: tipo, x, y, sx, sy,
    /// rot (degrees), param, sec, flags (words separated by spaces) and any other value the
    /// item needs. Numbers are read with the invariant culture.
    /// </summary>
    public class cNivel
    {
        private string path;
        private Dictionary<string, string> ajustes = new Dictionary<string, string>();
        private List<Dictionary<string, string>> items = new List<Dictionary<string, string>>();

        /// <summary>
        /// Reads the whole file at once through TitleContainer, so the path is relative to the
        /// application folder. With debug set, each item read is written to the console.
        /// </summary>
        public cNivel(cBase dBase, string path, bool debug)
        {
            this.path = path;
            XmlDocument doc = new XmlDocument();
            using (Stream stream = Microsoft.Xna.Framework.TitleContainer.OpenStream(path))
            {
                doc.Load(stream);
            }
            this.ajustes = LeerAtributos(doc.DocumentElement);
            foreach (XmlNode nodo in doc.DocumentElement.ChildNodes)
            {
                if (nodo.NodeType != XmlNodeType.Element) continue;
                Dictionary<string, string> item = LeerAtributos((XmlElement)nodo);
                if (!item.ContainsKey("tipo")) item["tipo"] = nodo.Name;
                this.items.Add(item);
                if (debug) Console.WriteLine(path + " item " + (this.items.Count - 1) + ": " + item["tipo"]);
            }
        }

        private static Dictionary<string, string> LeerAtributos(XmlElement elemento)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (XmlAttribute a in elemento.Attributes) d[a.Name] = a.Value;
            return d;
        }

        public string Path
        {
            get { return this.path; }
        }

        public int NumItems
        {
            get { return this.items.Count; }
        }

        public bool EsEsteItem(int index, string tipo)
        {
            return this.GetTipo(index) == tipo;
        }

        public string GetTipo(int index)
        {
            return this.items[index]["tipo"];
        }

        public Vector2 GetPosition(int index)
        {
            return new Vector2(this.GetFloat(index, "x", 0f), this.GetFloat(index, "y", 0f));
        }

        /// <summary>
        /// sx defaults to 1 and sy to sx, so a single sx gives a uniform scale.
        /// </summary>
        public Vector2 GetScale(int index)
        {
            float sx = this.GetFloat(index, "sx", 1f);
            return new Vector2(sx, this.GetFloat(index, "sy", sx));
        }

        /// <summary>
        /// Rotation in degrees, as the Add methods take it.
        /// </summary>
        public float GetRotation(int index)
        {
            return this.GetFloat(index, "rot", 0f);
        }

        /// <summary>
        /// The fixed-width parameter string of the item; "NO_PARAMETRO" when absent.
        /// </summary>
        public string GetParameters(int index)
        {
            return this.GetValor(index, "param", cNivelPlugemonGenerico.NO_PARAMETRO);
        }

        public string GetSecName(int index)
        {
            return this.GetValor(index, "sec", "");
        }

        public bool GetFlag(int index, string flag)
        {
            return Array.IndexOf(this.GetValor(index, "flags", "").Split(' '), flag) >= 0;
        }

        public bool TieneValor(int index, string nombre)
        {
            return this.items[index].ContainsKey(nombre);
        }

        public string GetValor(int index, string nombre, string porDefecto)
        {
            string valor;
            return this.items[index].TryGetValue(nombre, out valor) ? valor : porDefecto;
        }

        public float GetFloat(int index, string nombre, float porDefecto)
        {
            return Leer(this.items[index], nombre, porDefecto);
        }

        /// <summary>
        /// A pair written as "a b".
        /// </summary>
        public Vector2 GetVector2(int index, string nombre, Vector2 porDefecto)
        {
            string valor = this.GetValor(index, nombre, null);
            if (valor == null) return porDefecto;
            string[] p = valor.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return new Vector2(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[p.Length - 1], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A colour written as "r g b", each 0..255.
        /// </summary>
        public Color GetColor(int index, string nombre, Color porDefecto)
        {
            string valor = this.GetValor(index, nombre, null);
            if (valor == null) return porDefecto;
            string[] p = valor.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return new Color(int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2]));
        }

        public bool TieneAjuste(string nombre)
        {
            return this.ajustes.ContainsKey(nombre);
        }

        public float GetAjuste(string nombre, float porDefecto)
        {
            return Leer(this.ajustes, nombre, porDefecto);
        }

        private float Leer(Dictionary<string, string> d, string nombre, float porDefecto)
        {
            string valor;
            if (!d.TryGetValue(nombre, out valor)) return porDefecto;
            float f;
            if (!float.TryParse(valor, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                cFunctions.LanzarExcepcion("VALOR NO NUMERICO " + nombre + "=" + valor + " en " + this.path);
            return f;
        }
    }
}
