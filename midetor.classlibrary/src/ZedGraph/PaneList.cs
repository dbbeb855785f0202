using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph
{
    /// <summary>
    /// A collection class containing a list of <see cref="GraphPane"/> objects.
    /// </summary>
    [Serializable]
    public class PaneList : List<GraphPane>, ICloneable
    {
        /// <summary>
        /// The current schema value that defines the version of the serialized file
        /// </summary>
        public const int schema = 10;

        /// <inheritdoc/>
        public PaneList() { }

        /// <summary>
        /// The Copy Constructor
        /// </summary>
        /// <param name="rhs">The PaneList object from which to copy</param>
        public PaneList( PaneList rhs )
        {
            // Each pane is cloned, so the copy shares no GraphPane instance with rhs.
            foreach ( GraphPane graphPane in rhs )
                this.Add( graphPane.Clone() );
        }
        /// <summary>
        /// The non-generic Clone delegates to the typed deep copy.
        /// </summary>
        object ICloneable.Clone() { return this.Clone(); }
        /// <summary>
        /// Implement the <see cref="ICloneable"/> interface in a typesafe manner by just
        /// calling the typed version of <see cref="Clone" />
        /// </summary>
        /// <returns>A deep copy of this object</returns>
        public PaneList Clone() { return new PaneList( this ); }

        #region Serialization
        /// <summary>
        /// Constructor for deserializing objects
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
        /// </param>
        /// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
        /// </param>
        protected PaneList( SerializationInfo info, StreamingContext context )
        {
            // The schem is not really used yet, but it's here to support
            // possible future versions of the class
            info.GetInt32( "schema" );
        }
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
        /// </param>
        /// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
        /// </param>
        [SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
        public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // Only the schema number is written, and the deserializing constructor reads back just
            // this value.
            info.AddValue( "schema", schema );
        }
        #endregion


        /// <summary>
        /// Index the <see cref="PaneList"/> by the title of the pane.  Since title is not
        /// necessarily a unique identifier, this will find the first occurance of the desired
        /// pane
        /// </summary>
        /// <param name="title">The title of the pane object
        /// </param>
        /// <returns>The indexed <see cref="GraphPane"/>, or null if there is no match
        /// </returns>
        public GraphPane this[ string title ]
        {
            get
            {
                // Calls the title overload of IndexOf below, not List.IndexOf(GraphPane).
                int index = this.IndexOf( title );
                if ( index >= 0 )
                    return this[ index ];
                else
                    return null;
            }
        }

        /// <summary>
        /// Get the list index for the specified title string
        /// </summary>
        /// <param name="title">The title string to be matched</param>
        /// <returns>The index number of the <see cref="GraphPane" /> object with the
        /// specified title, or -1 if there is no match</returns>
        public int IndexOf( string title )
        {
            int index = 0;
            foreach ( GraphPane pane in this )
            {
                // Matching ignores case and stops at the first hit, so duplicate titles resolve to
                // the earliest pane.
                if ( String.Compare( pane.Title.Text, title, true ) == 0 )
                    return index;
                index++;
            }

            return -1;
        }

        /// <summary>
        /// Get the list index for the specified tag string
        /// </summary>
        /// <param name="tagStr">The tag string to be matched</param>
        /// <returns>The index number of the <see cref="GraphPane" /> object with the
        /// specified tag, or -1 if there is no match</returns>
        public int IndexOfTag( string tagStr )
        {
            int index = 0;
            foreach ( GraphPane pane in this )
            {
                // Panes whose Tag is not a string are skipped. Matching ignores case and returns
                // the first hit.
                if ( pane.Tag is string && String.Compare( (string) pane.Tag, tagStr, true ) == 0 )
                    return index;
                index++;
            }

            return -1;
        }
    }
}
