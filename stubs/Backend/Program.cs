// Stand-in for the app's recipe backend: runs the server, e.g. dotnet run --project stubs/Backend -- --urls http://127.0.0.1:5080
CydeRo.Backend.BackendServer.Build(args).Run();
