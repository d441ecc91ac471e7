namespace IFWizards
{
    /// <summary>
    /// Class for component name manipulations.
    /// </summary>
    public class IVFNames
    {
        /// <summary>
        /// Returns a name made only of letters, digits, '_' and '$'; an invalid first character is
        /// replaced by a leading '$'. For example "1abc" becomes "$1abc" and "a-b" becomes "ab".
        /// </summary>
        public static string DoValidFortranName( string str )
        {
            string sValidName = "" ;

            // For an empty string, str[0] throws; the catch below leaves the name empty, so
            // "Program" is returned. A null string is not caught and throws out of the method.
            try
            {
                // First character must not be a digit or '_'
                if( true == System.Char.IsDigit( str[ 0 ] ) ||
                    '_' == str[ 0 ] )
                {
                    // A leading digit or '_' gets a '$' in front instead of being removed, so "_x"
                    // becomes "$_x".
                    sValidName = '$' + str  ;
                }
                else
                {
                    sValidName = str ;
                }

                // Now go through the string and remove invalid
                // characters.
                for( int i = 0 ;
                     i < sValidName.Length ;
                     i++ )
                {
                    // Letters are tested with ToLower against 'a'..'z', so only ASCII letters
                    // pass.
                    char ch = sValidName[ i ] ;

                    // Check letters, allow digits, '_' and '$'
                    if( false == ( System.Char.ToLower( ch ) >= 'a' &&
                                   System.Char.ToLower( ch ) <= 'z' ) )
                    {
                        if( true == System.Char.IsDigit( sValidName[ i ] ) ||
                            '_' == sValidName[ i ] ||
                            '$' == sValidName[ i ] )
                        {
                            // Accept number, '_' or '$'
                        }
                        else
                        {
                            // Reject invalid character
                            if( 0 != i )
                            {
                                // Remove one offending character 
                                // from the middle of the string.
                                sValidName = sValidName.Remove( i-- ,  1 ) ;
                            }
                            else    // 0 == i (if first character)
                            {
                                // Start name with a '$', and then
                                // remove the offending 1st character
                                sValidName = sValidName.Remove( 0 ,  1 ) ;
                                // Because '$' is put back at index 0, the loop continues at index
                                // 1 with the next character, and no index step back is needed
                                // here.
                                sValidName = '$' + sValidName ;
                            }
                        }
                    }
                }
            }
            catch( System.ArgumentOutOfRangeException ) 
            {
            }
            catch( System.IndexOutOfRangeException ) 
            {
            }

            // A name that ends up empty becomes "Program".
            if( "" == sValidName )
            {
                // If the name ended up empty, use a default name.
                sValidName = "Program" ;
            }

            return sValidName ;
        }
    }
}
