! Stand-in COM server template file (the installed templates are not here): the main program of an out-of-process (EXE) COM server.
