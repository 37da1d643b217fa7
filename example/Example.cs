#:project ../src
// Usage: dotnet run example/Example.cs PATH [TEXT]. Saves TEXT to PATH when given, then prints the file.
if (args.Length > 1)
{
    BasicFileAccess.SaveJson(args[0], args[1], true);
}
Console.WriteLine(BasicFileAccess.LoadJson(args[0], true));
