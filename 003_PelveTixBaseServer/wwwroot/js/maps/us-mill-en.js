// Placeholder for the vector map data, which cannot be shipped.
