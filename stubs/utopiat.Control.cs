// Stand-in for the Produire runtime assembly utopiat.Control: empty.
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]
