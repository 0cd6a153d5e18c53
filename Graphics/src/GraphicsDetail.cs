namespace Graphics {
    //------------------------------------------------
    /// <summary>
    /// The level of graphics detail, in the order of GraphicsSettings.GraphicsDetailCharacterPrefixes.
    /// </summary>
    public enum GraphicsDetail {
        Low = 0,
        Medium,
        High
    }
}
