! Stand-in COM server template file (the installed templates are not here): the class factory that creates instances of the COM class.
