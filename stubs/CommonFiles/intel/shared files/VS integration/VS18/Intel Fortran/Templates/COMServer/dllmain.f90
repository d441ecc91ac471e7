! Stand-in COM server template file (the installed templates are not here): the entry points of an in-process (DLL) COM server.
