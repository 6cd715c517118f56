using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("BRARITIA.Tests")]
