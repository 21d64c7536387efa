/*
 * Serializable settings for a node: an icon index, NodeNamaPattern with its NodeNameParameters,
 * and per-property weights keyed by name.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1.WebTest
{
    [Serializable]
    public class NodeConfiguration
    {
        public int NodeIconIndex;
        public string NodeNamaPattern;
        public string[] NodeNameParameters;
        public Dictionary<string, int> PropertyWeight = new Dictionary<string, int>();
    }
}
