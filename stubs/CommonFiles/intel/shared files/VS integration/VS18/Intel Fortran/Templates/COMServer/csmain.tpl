# Stand-in COM server template file (the installed templates are not here): the outline from which the server's main source is generated.
