/*
 * Configuration row holding an integer X and Y position, with its resource path fixed in fileName
 * by the static constructor.
 */
using UnityEngine;

    public class FloatStone : ConfigDataT<FloatStone>
    {
        const string CONFIG_PATH = "Data/XML/FloatStone";
        public static readonly string fileName;
        static FloatStone()
        {
            fileName = CONFIG_PATH;
        }

        public int PositionX { get; set; }
        public int PositionY { get; set; }
    }
