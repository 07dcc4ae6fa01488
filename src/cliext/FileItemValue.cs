namespace cliext
{
    // TEMPLATE STRUCT make_value
    class FileItemValue
    {	// make CLI handle accessible as a value
        /// <summary>
        /// Items are references, so making or unmaking a value copies nothing.
        /// </summary>
        public static InstEdNET.FileItem
            make_value(ref InstEdNET.FileItem _Val)
        {
            return (_Val);
        }

        /// <summary>
        /// Nothing to release for a reference.
        /// </summary>
        public static void
            unmake_value(ref InstEdNET.FileItem a)
        { }
          }

}
