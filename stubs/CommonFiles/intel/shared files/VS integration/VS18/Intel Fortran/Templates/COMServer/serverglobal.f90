! Stand-in COM server template file (the installed templates are not here): the server's global data, such as its object and lock counts.
