using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ConvertImagesToVideo4dots.Tests")]
